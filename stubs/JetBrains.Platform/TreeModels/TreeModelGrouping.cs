// Stand-in for the platform's grouping of a tree browser's items: its name and what puts items together (nothing for a flat list).
using JetBrains.Annotations;

namespace JetBrains.TreeModels
{
  public class TreeModelGrouping<T>
  {
    public TreeModelGrouping([NotNull] string name, [CanBeNull] ITreeGroupProvider<T> groupProvider = null)
    {
      Name = name;
      GroupProvider = groupProvider;
    }

    [NotNull] public string Name { get; }
    [CanBeNull] public ITreeGroupProvider<T> GroupProvider { get; }
  }
}
