// Stand-in for the platform's immutable array, in its older (dataStructures) and later (DataStructures) namespace: a copy that no one changes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.dataStructures
{
  /// <summary>
  /// Each generic class keeps an array behind count, indexer and enumeration only; ToImmutableArray
  /// first copies its input with ToArray.
  /// </summary>
  public sealed class ImmutableArray<T> : IReadOnlyList<T>
  {
    private readonly T[] myItems;

    internal ImmutableArray(T[] items) { myItems = items; }

    public static readonly ImmutableArray<T> Empty = new ImmutableArray<T>(new T[0]);

    public int Count => myItems.Length;
    public T this[int index] => myItems[index];
    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>) myItems).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public static class ImmutableArray
  {
    public static ImmutableArray<T> ToImmutableArray<T>(IEnumerable<T> items) => new ImmutableArray<T>(items.ToArray());
  }
}

namespace JetBrains.DataStructures
{
  public sealed class ImmutableArray<T> : IJetReadOnlyList<T>
  {
    private readonly T[] myItems;

    internal ImmutableArray(T[] items) { myItems = items; }

    public static readonly ImmutableArray<T> Empty = new ImmutableArray<T>(new T[0]);

    public int Count => myItems.Length;
    public T this[int index] => myItems[index];
    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>) myItems).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
