// Stand-in for the platform's row filter made of a function.
using System;
using JetBrains.Annotations;

namespace JetBrains.UI.TreeGrid
{
  public class DelegateItemFilter<T> : IItemFilter
  {
    private readonly Func<T, bool?> myFilter;

    public DelegateItemFilter([NotNull] Func<T, bool?> filter) { myFilter = filter; }

    public bool? Filter(object item) => item is T value ? myFilter(value) : null;
  }
}
