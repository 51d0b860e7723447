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
    protected override IAssemblyFileNode GetAssemblyFileNode(IExplorerNode explorerNode)
    {
      return explorerNode.Parent as IAssemblyFileNode;
    }
  }
}
