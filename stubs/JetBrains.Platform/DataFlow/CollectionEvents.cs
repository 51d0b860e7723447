// Stand-in for the platform's observable collection; with SuppressItemErrors a failing handler is logged and the others go on.
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Util.Logging;

namespace JetBrains.DataFlow
{
  /// <summary>
  /// Keeps its items in a list and signals each add or remove with the item's index; when the
  /// lifetime ends, every item is removed, each with its own signal.
  /// </summary>
  public class CollectionEvents<T> : ICollectionEvents<T>
  {
    private readonly List<T> myItems = new List<T>();
    private readonly Signal<AddRemoveIndexEventArgs<T>> myAddRemove;

    public CollectionEvents([NotNull] Lifetime lifetime, [NotNull] string id)
    {
      myAddRemove = new Signal<AddRemoveIndexEventArgs<T>>(id);
      lifetime.AddAction(Clear);
    }

    public bool SuppressItemErrors { get; set; }

    public ISignal<AddRemoveIndexEventArgs<T>> AddRemove => myAddRemove;

    public int Count => myItems.Count;

    public bool IsReadOnly => false;

    public void Add(T item)
    {
      myItems.Add(item);
      Fire(new AddRemoveIndexEventArgs<T>(true, item, myItems.Count - 1));
    }

    public bool Remove(T item)
    {
      var index = myItems.IndexOf(item);
      if (index < 0) return false;
      myItems.RemoveAt(index);
      Fire(new AddRemoveIndexEventArgs<T>(false, item, index));
      return true;
    }

    public void Clear()
    {
      foreach (var item in myItems.ToArray()) Remove(item);
    }

    public bool Contains(T item) => myItems.Contains(item);

    public void CopyTo(T[] array, int arrayIndex) => myItems.CopyTo(array, arrayIndex);

    public IEnumerator<T> GetEnumerator() => new List<T>(myItems).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    private void Fire(AddRemoveIndexEventArgs<T> args)
    {
      if (SuppressItemErrors) Logger.Catch(() => myAddRemove.Fire(args));
      else myAddRemove.Fire(args);
    }
  }
}
