// Stand-in for the platform's node of a tree view: the model node it shows.
using JetBrains.TreeModels;

namespace JetBrains.UI.TreeView
{
  public class TreeModelViewNode
  {
    public TreeModelViewNode(TreeModelNode modelNode) { ModelNode = modelNode; }

    public TreeModelNode ModelNode { get; }
  }
}
