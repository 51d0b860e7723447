// Stand-in for the platform's compact map from a key to a list of values.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util.DataStructures
{
  public class CompactOneToListMap<TKey, TValue>
  {
    private readonly Dictionary<TKey, List<TValue>> myMap = new Dictionary<TKey, List<TValue>>();

    [NotNull] public ICollection<TKey> Keys => myMap.Keys;

    [NotNull] public IList<TValue> this[TKey key] => myMap.TryGetValue(key, out var list) ? list : new List<TValue>();
  }
}
