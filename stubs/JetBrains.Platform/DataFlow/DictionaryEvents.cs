// Stand-in for the platform's observable dictionary: an entry added for a lifetime is removed when the lifetime ends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.DataFlow
{
  /// <summary>
  /// Signals each entry added or removed; an entry is removed when the lifetime it was added for
  /// ends, and BridgeInto mirrors the entries into a target collection and keeps it in step.
  /// </summary>
  public class DictionaryEvents<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
  {
    private readonly Dictionary<TKey, TValue> myItems = new Dictionary<TKey, TValue>();

    public DictionaryEvents(string id)
    {
      AddRemove = new Signal<AddRemoveEventArgs<KeyValuePair<TKey, TValue>>>(id);
    }

    public ISignal<AddRemoveEventArgs<KeyValuePair<TKey, TValue>>> AddRemove { get; }

    public void Add(Lifetime lifetime, KeyValuePair<TKey, TValue> pair)
    {
      myItems.Add(pair.Key, pair.Value);
      AddRemove.Fire(new AddRemoveEventArgs<KeyValuePair<TKey, TValue>>(DataFlow.AddRemove.Add, pair));
      lifetime.AddAction(() =>
      {
        if (myItems.Remove(pair.Key))
          AddRemove.Fire(new AddRemoveEventArgs<KeyValuePair<TKey, TValue>>(DataFlow.AddRemove.Remove, pair));
      });
    }

    /// <summary>Each entry, now and later, is mirrored into the target as the item that the map makes of it.</summary>
    public Bridge<T> BridgeInto<T>(Lifetime lifetime, ICollection<T> target, Func<KeyValuePair<TKey, TValue>, T> map)
    {
      var bridge = new Bridge<T>();
      foreach (var pair in myItems.ToArray()) target.Add(map(pair));
      AddRemove.Advise(lifetime, args =>
      {
        if (args.Action == DataFlow.AddRemove.Add) target.Add(map(args.Value));
        else if (!target.Remove(map(args.Value)) && !bridge.AllowForeignTargetRemovals)
          throw new InvalidOperationException("The bridged item was removed from the target by someone else.");
      });
      return bridge;
    }

    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => myItems.ToList().GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public class Bridge<T>
    {
      public bool AllowForeignTargetRemovals { get; set; }
    }
  }
}
