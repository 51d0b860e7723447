// Stand-in for the platform's collection kept in the order of a comparison.
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util.Collections
{
  public class OrderedCollection<T> : IEnumerable<T>
  {
    private readonly List<T> myItems = new List<T>();
    private readonly Comparison<T> myComparison;

    public OrderedCollection([NotNull] Comparison<T> comparison) { myComparison = comparison; }

    /// <summary>Goes after the items that do not compare greater.</summary>
    public void Add(T item)
    {
      var index = myItems.FindIndex(x => myComparison(x, item) > 0);
      myItems.Insert(index < 0 ? myItems.Count : index, item);
    }

    public IEnumerator<T> GetEnumerator() => myItems.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
