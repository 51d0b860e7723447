// Stand-in for the platform's dictionary helpers.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class DictionaryEx
  {
    public static TValue TryGetValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
      => dictionary.TryGetValue(key, out var value) ? value : defaultValue;

    [CanBeNull]
    public static TValue TryGetValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key) => dictionary.TryGetValue(key, default(TValue));

    /// <summary>The value of the key; made by the factory and kept when the key has none.</summary>
    public static TValue GetOrCreateValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key, [NotNull] System.Func<TValue> factory)
    {
      if (!dictionary.TryGetValue(key, out var value)) dictionary[key] = value = factory();
      return value;
    }
  }
}
