// Stand-in for the platform's viewable of a fixed set of items, as the component host hands them to a component.
using System;
using System.Collections.Generic;

namespace JetBrains.DataFlow
{
  /// <summary>The viewable of a fixed set of items, such as the components of one type.</summary>
  public class ViewableCollection<T> : IViewable<T>
  {
    private readonly IEnumerable<T> myItems;

    public ViewableCollection(IEnumerable<T> items) { myItems = items; }

    public void View(Lifetime lifetime, Action<T> added, Action<T> removed)
    {
      foreach (var item in myItems) added(item);
      lifetime.AddAction(() => { foreach (var item in myItems) removed(item); });
    }
  }
}
