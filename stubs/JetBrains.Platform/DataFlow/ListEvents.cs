// Stand-in for the platform's observable lists: a list that signals each item added or removed.
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public class AddRemoveIndexEventArgs<T>
  {
    public AddRemoveIndexEventArgs(bool isAdding, T value, int index, [CanBeNull] IEnumerable<T> collection = null)
    {
      IsAdding = isAdding; Value = value; Index = index; Collection = collection;
    }

    /// <summary>The list the item was added to or removed from.</summary>
    [CanBeNull] public IEnumerable<T> Collection { get; }

    /// <summary>True for an item that was there before the handler came, told again on advising; the stand-in tells only what changes.</summary>
    public bool IsAcknowledging => false;

    public bool IsAdding { get; }
    public T Value { get; }
    public int Index { get; }
  }

  public interface IReadonlyListEvents<T> : IEnumerable<T>
  {
    int Count { get; }
    T this[int index] { get; }
    [NotNull] ISignal<AddRemoveIndexEventArgs<T>> AddRemove { get; }
  }

  public interface IListEvents<T> : IReadonlyListEvents<T>
  {
    void Add(T item);
    bool Remove(T item);
  }

  public class ListEvents<T> : IListEvents<T>, IList<T>
  {
    private readonly List<T> myItems = new List<T>();

    public ListEvents(string id = null) { }
    public ListEvents(Lifetime lifetime, string id) { }

    public ISignal<AddRemoveIndexEventArgs<T>> AddRemove { get; } = new Signal<AddRemoveIndexEventArgs<T>>();

    public int Count { get { lock (myItems) return myItems.Count; } }

    public T this[int index]
    {
      get { lock (myItems) return myItems[index]; }
      set { RemoveAt(index); Insert(index, value); }
    }

    public bool IsReadOnly => false;

    public int IndexOf(T item) { lock (myItems) return myItems.IndexOf(item); }

    public bool Contains(T item) => IndexOf(item) >= 0;

    public void CopyTo(T[] array, int arrayIndex) { lock (myItems) myItems.CopyTo(array, arrayIndex); }

    public void Insert(int index, T item)
    {
      lock (myItems) myItems.Insert(index, item);
      AddRemove.Fire(new AddRemoveIndexEventArgs<T>(true, item, index, this));
    }

    public void RemoveAt(int index)
    {
      T item;
      lock (myItems)
      {
        item = myItems[index];
        myItems.RemoveAt(index);
      }
      AddRemove.Fire(new AddRemoveIndexEventArgs<T>(false, item, index, this));
    }

    public void Clear()
    {
      while (Count > 0) RemoveAt(Count - 1);
    }

    public void Add(T item)
    {
      int index;
      lock (myItems)
      {
        index = myItems.Count;
        myItems.Add(item);
      }
      AddRemove.Fire(new AddRemoveIndexEventArgs<T>(true, item, index, this));
    }

    public bool Remove(T item)
    {
      int index;
      lock (myItems)
      {
        index = myItems.IndexOf(item);
        if (index < 0) return false;
        myItems.RemoveAt(index);
      }
      AddRemove.Fire(new AddRemoveIndexEventArgs<T>(false, item, index, this));
      return true;
    }

    public IEnumerator<T> GetEnumerator()
    {
      lock (myItems) return new List<T>(myItems).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public static class ListEventsEx
  {
    /// <summary>The items of the list as it is whenever it is enumerated.</summary>
    [NotNull] public static IEnumerable<T> ToLiveEnumerable<T>([NotNull] this IReadonlyListEvents<T> list, [NotNull] Lifetime lifetime) => list;

    /// <summary>The handler gets each item added from now on.</summary>
    public static void Advise_Add<T>([NotNull] this ISignal<AddRemoveIndexEventArgs<T>> signal, [NotNull] Lifetime lifetime, [NotNull] Action<AddRemoveIndexEventArgs<T>> handler)
      => signal.Advise(lifetime, args => { if (args.IsAdding) handler(args); });

    /// <summary>The item is in the list while the lifetime lasts.</summary>
    public static void Add<T>([NotNull] this IListEvents<T> list, [NotNull] Lifetime lifetime, T item)
      => lifetime.AddBracket(() => list.Add(item), () => list.Remove(item));
  }
}
