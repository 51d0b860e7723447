using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  /// <summary>
  /// Used for children of an assembly node; the assembly details come from the parent node.
  /// </summary>
  [SolutionFeaturePart]
  public class MetadataAndReferencesAndResourcesNodePropertiesProvider : AssemblyFileNodePropertiesProvider
  {
    /// <summary>
    /// A namespace, a child of an assembly node too, shows its own data (NamespaceNodePropertiesProvider).
    /// </summary>
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return !(explorerNode is DeclaredElementNode) && base.IsApplicable(explorerNode);
    }

    protected override IAssemblyFileNode GetAssemblyFileNode(IExplorerNode explorerNode)
    {
      return explorerNode.Parent as IAssemblyFileNode;
    }
  }
}
