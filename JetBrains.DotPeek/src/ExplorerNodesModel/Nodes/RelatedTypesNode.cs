using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A group of the types related to the type of its parent node (its base types, its inheritors). Two are one node
  /// when they are of one kind, for one type under one parent.
  /// </summary>
  public abstract class RelatedTypesNode : ExplorerNode, IRecursionCauseNode
  {
    private readonly IDeclaredElementEnvoy myEnvoy;

    protected RelatedTypesNode(IDeclaredElementEnvoy envoy, IAssemblyExplorerModel model, DeclaredElementNode parent)
      : base(model, parent)
    {
      myEnvoy = envoy;
    }

    public new DeclaredElementNode Parent
    {
      get { return (DeclaredElementNode) base.Parent; }
    }

    public override bool Equals(object obj)
    {
      var other = obj as RelatedTypesNode;
      return other != null && other.GetType() == GetType() && Equals(myEnvoy, other.myEnvoy) && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myEnvoy.GetHashCode();
    }
  }
}
