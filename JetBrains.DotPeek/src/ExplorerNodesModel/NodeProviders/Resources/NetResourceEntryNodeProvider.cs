/*
 * Gives a resource node children only when its resource name ends in .resources, compared ignoring
 * case, and hands those nodes to EnumerateNetResource; any other resource has no children.
 */
using System.Collections;
using System.Collections.Generic;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.Resources
{
  [DotPeekApplicableProvider]
  public partial class NetResourceEntryNodeProvider : ExplorerNodesProviderBase
  {
    /// <summary>
    /// Cache factory that ignores the path and returns a new empty dictionary, so each path under
    /// each parent starts with its own map.
    /// </summary>
    static IDictionary<string, string[]> MakeEmptyCacheEntry(FileSystemPath arg)
    {
      return new Dictionary<string, string[]>();
    }

    readonly FileSystemNodesCache<IDictionary<string, string[]>> myCache =
      new FileSystemNodesCache<IDictionary<string, string[]>>(MakeEmptyCacheEntry, false);

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is ResourceNode;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var resourceNode = explorerNode as ResourceNode;
      if (resourceNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      // For example, Strings.RESOURCES matches, while Strings.resx does not.
      if (resourceNode.Disposition.ResourceName.EndsWith(".resources", System.StringComparison.OrdinalIgnoreCase))
        return EnumerateNetResource(resourceNode);
      return EmptyList<IExplorerNode>.InstanceList;
    }
  }
}
