// Stand-in for the platform's children of tree grid rows made of functions.
using System;
using System.Collections;
using JetBrains.Annotations;

namespace JetBrains.UI.TreeGrid
{
  public class ChildrenProvider<T> : IChildrenProvider
  {
    private readonly Func<T, IEnumerable> myGetChildren;
    private readonly Func<T, bool> myHasChildren;

    /// <summary>
    /// The live flag is ignored here; an item that is not a T has no children, so GetChildren gives
    /// null and HasChildren false.
    /// </summary>
    public ChildrenProvider([NotNull] Func<T, IEnumerable> getChildren, [NotNull] Func<T, bool> hasChildren, bool live)
    {
      myGetChildren = getChildren;
      myHasChildren = hasChildren;
    }

    public IEnumerable GetChildren(object item) => item is T value ? myGetChildren(value) : null;

    public bool HasChildren(object item) => item is T value && myHasChildren(value);
  }
}
