// Stand-in for the platform's sort order of a tree grid column.
using System.Collections;
using JetBrains.Annotations;

namespace JetBrains.UI.TreeGrid
{
  public class SortDescription
  {
    public SortDescription([NotNull] IComparer comparer) { Comparer = comparer; }

    [NotNull] public IComparer Comparer { get; }
  }
}
