// Stand-in for the platform's dictionary helpers.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Util
{
  public static class DictionaryEx
  {
    public static TValue TryGetValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
      => dictionary.TryGetValue(key, out var value) ? value : defaultValue;

    public static TValue TryGetValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key)
      => dictionary.TryGetValue(key, default(TValue));

    /// <summary>The key's value; made and stored first when there is none.</summary>
    public static TValue GetOrCreateValue<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key, [NotNull] Func<TValue> create)
    {
      if (!dictionary.TryGetValue(key, out var value))
        dictionary[key] = value = create();
      return value;
    }

    /// <summary>Adds the entry for as long as the lifetime lasts.</summary>
    public static void Add<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, [NotNull] Lifetime lifetime, TKey key, TValue value)
    {
      dictionary.Add(key, value);
      lifetime.AddAction(() => dictionary.Remove(key));
    }
  }
}
