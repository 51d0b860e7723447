using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// The group of the basetypes of the type of its parent node.
  /// </summary>
  public sealed class BaseTypesNode : ExplorerNode, IRecursionCauseNode
  {
    private readonly IDeclaredElementEnvoy myEnvoy;

    public BaseTypesNode(IDeclaredElementEnvoy envoy, IAssemblyExplorerModel model, DeclaredElementNode parent)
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
      var other = obj as BaseTypesNode;
      return other != null && Equals(myEnvoy, other.myEnvoy) && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myEnvoy.GetHashCode();
    }
  }
}
