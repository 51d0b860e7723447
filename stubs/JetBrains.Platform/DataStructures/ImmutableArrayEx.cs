// Stand-in for the platform's immutable arrays: a copy of a sequence that can't change.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.DataStructures
{
  public static class ImmutableArrayEx
  {
    [NotNull] public static IJetReadOnlyList<T> ToImmutableArray<T>([NotNull] this IEnumerable<T> items) => new ImmutableArray<T>(items.ToArray());

    private class ImmutableArray<T> : IJetReadOnlyList<T>
    {
      private readonly T[] myItems;
      public ImmutableArray(T[] items) { myItems = items; }
      public int Count => myItems.Length;
      public T this[int index] => myItems[index];
      public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>) myItems).GetEnumerator();
      IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
  }
}
