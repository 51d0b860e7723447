// Stand-in for the platform's map from a key to a set of values.
using System.Collections.Generic;

namespace JetBrains.Util
{
  public class OneToSetMap<TKey, TValue>
  {
    private readonly Dictionary<TKey, HashSet<TValue>> myMap = new Dictionary<TKey, HashSet<TValue>>();

    public void Add(TKey key, TValue value)
    {
      if (!myMap.TryGetValue(key, out var set)) myMap[key] = set = new HashSet<TValue>();
      set.Add(value);
    }

    /// <summary>A key whose last value goes is removed.</summary>
    public void Remove(TKey key, TValue value)
    {
      if (!myMap.TryGetValue(key, out var set)) return;
      set.Remove(value);
      if (set.Count == 0) myMap.Remove(key);
    }

    public bool ContainsKey(TKey key) => myMap.ContainsKey(key);

    public ICollection<TValue> this[TKey key] => myMap.TryGetValue(key, out var set) ? (ICollection<TValue>) set : new TValue[0];
  }
}
