// Stand-in for the platform's collection helpers that callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Util
{
  /// <summary>
  /// Extension helpers over sequences and collections: counting tests that enumerate at most the
  /// needed items, conversions that reuse the input when it already has the wanted type, joining
  /// texts, and adding an item that is removed again when a lifetime ends.
  /// </summary>
  public static class CollectionUtil
  {
    /// <summary>The first item that the predicate accepts, or null.</summary>
    public static T? FirstOrNull<T>(this IEnumerable<T> items, Func<T, bool> predicate) where T : struct
    {
      foreach (var item in items)
        if (predicate(item)) return item;
      return null;
    }

    [NotNull] public static JetHashSet<T> ToJetHashSet<T>([NotNull] this IEnumerable<T> items)
    {
      var set = new JetHashSet<T>();
      set.UnionWith(items);
      return set;
    }

    public static bool IsEmpty<T>([NotNull] this IEnumerable<T> items) => !items.Any();

    public static bool IsNullOrEmpty<T>([CanBeNull] this ICollection<T> items) => items == null || items.Count == 0;

    public static bool IsSingle<T>([NotNull] this IEnumerable<T> items) => items.Take(2).Count() == 1;

    public static bool HasAtLeast<T>([NotNull] this IEnumerable<T> items, int count) => items.Take(count).Count() == count;

    [NotNull] public static ICollection<T> AsCollection<T>([NotNull] this IEnumerable<T> items) => items as ICollection<T> ?? items.ToList();

    [NotNull] public static T[] AsArray<T>([NotNull] this IEnumerable<T> items) => items as T[] ?? items.ToArray();

    [NotNull] public static IEnumerable<TResult> SelectNotNull<T, TResult>([NotNull] this IEnumerable<T> items, [NotNull] Func<T, TResult> selector) where TResult : class
      => items.Select(selector).Where(result => result != null);

    /// <summary>The texts joined with the separator.</summary>
    [NotNull] public static string Join([NotNull] this IEnumerable<string> items, [NotNull] string separator) => string.Join(separator, items);

    [NotNull] public static string AggregateString([NotNull] this IEnumerable<string> items, [NotNull] string separator) => string.Join(separator, items);

    public static void ForEach<T>([NotNull] this IEnumerable<T> items, [NotNull] Action<T> action)
    {
      foreach (var item in items) action(item);
    }

    public static void RemoveRange<T>([NotNull] this ICollection<T> collection, [NotNull] IEnumerable<T> items)
    {
      foreach (var item in items.ToArray()) collection.Remove(item);
    }

    /// <summary>Adds the item for as long as the lifetime lasts.</summary>
    public static void Add<T>([NotNull] this ICollection<T> collection, [NotNull] Lifetime lifetime, T item)
    {
      collection.Add(item);
      lifetime.AddAction(() => collection.Remove(item));
    }

    [NotNull] public static IEnumerable<T> Concat<T>([NotNull] this IEnumerable<T> items, T item) => Enumerable.Concat(items, new[] { item });

    [NotNull] public static T[] ToArray<T>([NotNull] this ICollection<T> collection)
    {
      var result = new T[collection.Count];
      collection.CopyTo(result, 0);
      return result;
    }
  }
}
