/*
 * Supplies properties-window data for resource nodes themselves, using the shared
 * ResourceGridData. Its parent walk stops at once, because the starting node is already a
 * ResourceNode.
 */
using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class ResourceNodePropertiesProvider : ResourceSubtreeNodePropertiesProvider
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is ResourceNode;
    }

    public override object GetProperties(IExplorerNode explorerNode)
    {
      var resourceNode = explorerNode as ResourceNode;
      return resourceNode == null ? null : new ResourceGridData(resourceNode, explorerNode.TryGetAssemblyFile());
    }
  }
}
