// Stand-in for the platform's small list kept on the stack: items added, then taken as an array.
using System.Collections.Generic;

namespace JetBrains.Util
{
  public struct FrugalLocalList<T>
  {
    private List<T> myItems;

    public void Add(T item) => (myItems ?? (myItems = new List<T>())).Add(item);

    public T[] ToArray() => myItems?.ToArray() ?? new T[0];
  }
}
