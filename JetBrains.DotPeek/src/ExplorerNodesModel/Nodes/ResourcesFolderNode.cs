/*
 * A folder node that groups the resources of one assembly file. Its identity depends only on its
 * parent.
 */
namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class ResourcesFolderNode : ExplorerNode
  {
    public ResourcesFolderNode(IAssemblyExplorerModel model,  IAssemblyFileNode parent) : base(model, parent)
    {
    }

    public new IAssemblyFileNode Parent
    {
      // The constructor only takes an IAssemblyFileNode, so this cast holds.
      get { return (IAssemblyFileNode)base.Parent; }
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      var resourcesFolderNode = obj as ResourcesFolderNode;
      if (resourcesFolderNode == null)
        return false;
      return Equals(resourcesFolderNode.Parent, Parent);
    }

    public override int GetHashCode()
    {
      // Every instance has the same hash, the hash of the type. This agrees with Equals, which
      // compares only parents.
      return GetType().GetHashCode();
    }
  }
}
