// Stand-in for the platform's node of a tree model: the value it shows, its parent and its children.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.TreeModels
{
  public abstract class TreeModelNode
  {
    protected TreeModelNode([CanBeNull] TreeModelNode parent, [CanBeNull] object dataValue)
    {
      Parent = parent;
      DataValue = dataValue;
    }

    [CanBeNull] public TreeModelNode Parent { get; }

    [CanBeNull] public object DataValue { get; }

    [NotNull] public abstract ICollection<TreeModelNode> Children { get; }

    public override string ToString() => "Node " + DataValue;
  }
}
