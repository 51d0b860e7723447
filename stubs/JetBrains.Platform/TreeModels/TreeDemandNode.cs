// Stand-in for the platform's node of a demand tree model: its children are read on first use and kept until the model is refreshed.
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.TreeModels
{
  public class TreeDemandNode : TreeModelNode
  {
    private readonly TreeDemandModel myModel;
    private List<TreeModelNode> myChildren;
    private int myGeneration;

    public TreeDemandNode(TreeDemandModel model, TreeModelNode parent, object dataValue) : base(parent, dataValue)
    {
      myModel = model;
    }

    /// <summary>Whether the model lets it have children, asked without reading them.</summary>
    public bool HasChildren => myModel.HasChildrenOf(this);

    public bool HasAnyCachedChildren => myChildren != null && myGeneration == myModel.Generation && myChildren.Count > 0;

    public override ICollection<TreeModelNode> Children
    {
      get
      {
        if (myChildren == null || myGeneration != myModel.Generation)
        {
          myGeneration = myModel.Generation;
          myChildren = myModel.HasChildrenOf(this)
            ? myModel.GetChildrenOf(this).Cast<object>().Select(v => (TreeModelNode) new TreeDemandNode(myModel, this, v)).ToList()
            : new List<TreeModelNode>();
        }
        return myChildren;
      }
    }
  }
}
