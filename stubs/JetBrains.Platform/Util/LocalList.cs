// Stand-in for the platform's local list.
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  /// <summary>
  /// The platform's LocalList is a struct; this stub is a class, so its copies share items.
  /// </summary>
  public class LocalList<T> : IEnumerable<T>
  {
    private readonly List<T> myItems = new List<T>();

    public int Count => myItems.Count;

    public void Add(T item) => myItems.Add(item);

    public void AddRange([NotNull] IEnumerable<T> items) => myItems.AddRange(items);

    [NotNull] public T[] ToArray() => myItems.ToArray();

    public IEnumerator<T> GetEnumerator() => myItems.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
