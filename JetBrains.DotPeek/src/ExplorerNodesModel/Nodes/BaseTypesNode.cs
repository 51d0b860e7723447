using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// The group of the base types of the type of its parent node.
  /// </summary>
  public sealed class BaseTypesNode : RelatedTypesNode
  {
    public BaseTypesNode(IDeclaredElementEnvoy envoy, IAssemblyExplorerModel model, DeclaredElementNode parent)
      : base(envoy, model, parent)
    {
    }
  }
}
