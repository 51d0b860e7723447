// Stand-in for the platform's tree model whose children are read when first asked for; a node keeps its children until the model is refreshed.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.TreeModels
{
  public abstract class TreeDemandModel : TreeModel
  {
    private readonly Dictionary<object, TreeDemandNode> myRoots = new Dictionary<object, TreeDemandNode>();
    private int myGeneration;

    protected abstract bool HasChildren(TreeModelNode modelNode);

    /// <summary>The values of the children of the node; of the roots for null.</summary>
    protected abstract IEnumerable GetChildren(TreeModelNode modelNode);

    /// <summary>Read anew each time; a root whose value is still there keeps its node.</summary>
    public override ICollection<TreeModelNode> Roots
    {
      get
      {
        var values = GetChildren(null).Cast<object>().ToList();
        foreach (var gone in myRoots.Keys.Except(values).ToList()) myRoots.Remove(gone);
        return values.Select(v => myRoots.TryGetValue(v, out var node) ? node : myRoots[v] = new TreeDemandNode(this, null, v)).Cast<TreeModelNode>().ToList();
      }
    }

    public override void Refresh() => myGeneration++;

    internal int Generation => myGeneration;

    internal bool HasChildrenOf(TreeModelNode node) => HasChildren(node);

    internal IEnumerable GetChildrenOf(TreeModelNode node) => GetChildren(node);
  }
}
