// Stand-in for the platform's dictionary helpers.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class DictionaryEx
  {
    public static TValue TryGetValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
      => dictionary.TryGetValue(key, out var value) ? value : defaultValue;

    public static TValue TryGetValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key)
      => dictionary.TryGetValue(key, default(TValue));
  }
}
