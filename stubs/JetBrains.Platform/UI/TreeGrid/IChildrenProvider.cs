// Stand-in for the platform's source of the children of a tree grid row.
using System.Collections;

namespace JetBrains.UI.TreeGrid
{
  public interface IChildrenProvider
  {
    IEnumerable GetChildren(object item);

    bool HasChildren(object item);
  }
}
