// Stand-in for the platform's map from a key to a list of values.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public class OneToListMap<TKey, TValue>
  {
    private readonly Dictionary<TKey, List<TValue>> myMap;

    public OneToListMap([NotNull] IEqualityComparer<TKey> comparer) { myMap = new Dictionary<TKey, List<TValue>>(comparer); }

    public void AddValue(TKey key, TValue value)
    {
      if (!myMap.TryGetValue(key, out var list)) myMap[key] = list = new List<TValue>();
      list.Add(value);
    }

    [NotNull]
    public ReadOnlyCollection<TValue> GetValuesCollection(TKey key)
      => new ReadOnlyCollection<TValue>(myMap.TryGetValue(key, out var list) ? list : new List<TValue>());

    public void RemoveKey(TKey key) => myMap.Remove(key);
  }
}
