// Stand-in for the platform's immutable array: a read-only list that is a class, so that "none yet" is null.
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.DataStructures
{
  public sealed class ImmutableArray<T> : IReadOnlyList<T>
  {
    private readonly T[] myItems;

    public ImmutableArray([NotNull] IEnumerable<T> items) { myItems = new List<T>(items).ToArray(); }

    public int Count => myItems.Length;

    public T this[int index] => myItems[index];

    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>) myItems).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public static class ImmutableArrayEx
  {
    [NotNull]
    public static ImmutableArray<T> ToImmutableArray<T>([NotNull] this IEnumerable<T> items) => new ImmutableArray<T>(items);
  }
}
