using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// The group of the inheritors of the type of its parent node.
  /// </summary>
  public sealed class InheritorsNode : RelatedTypesNode
  {
    public InheritorsNode(IDeclaredElementEnvoy envoy, IAssemblyExplorerModel model, DeclaredElementNode parent)
      : base(envoy, model, parent)
    {
    }
  }
}
