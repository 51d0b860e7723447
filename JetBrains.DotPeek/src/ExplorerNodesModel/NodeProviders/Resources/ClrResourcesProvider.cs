/*
 * Exposes an assembly's manifest resources in two steps. An assembly file node gets a single
 * ResourcesFolderNode when its file has any resources, and that folder node gets one ResourceNode
 * per resource. Both steps read through a FileSystemNodesCache keyed by persistent node and file
 * path, without change watching, so repeat calls for the same node and path reuse the first read.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.Resources
{
  [DotPeekApplicableProvider]
  public class ClrResourcesProvider : ExplorerNodesProviderBase
  {
    static IManifestResourceDisposition[] ReadResources(FileSystemPath path)
    {
      try
      {
        // Any exception while reading is swallowed and becomes an empty array, so an unreadable
        // file simply shows no Resources folder.
        return AssemblyResourcesUtil.GetAssemblyResources(path);
      }
      catch
      {
        return EmptyArray<IManifestResourceDisposition>.Instance;
      }
    }

    readonly FileSystemNodesCache<IManifestResourceDisposition[]> myCache =
      new FileSystemNodesCache<IManifestResourceDisposition[]>(ReadResources, false);


    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is IAssemblyFileNode || explorerNode is ResourcesFolderNode;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var fileNode = explorerNode as IAssemblyFileNode;
      if (fileNode != null)
      {
        var resources = myCache.GetContent(explorerNode.GetPersistentNode(), fileNode.Path, false);
        if (resources.Any())
        {
          return new[] {new ResourcesFolderNode(explorerNode.Model, fileNode)};
        }

        return EmptyList<IExplorerNode>.InstanceList;
      }

      var resourcesFolderNode = explorerNode as ResourcesFolderNode;
      if (resourcesFolderNode != null)
      {
        // Uses the owning file node's path, so the folder's children come from the same file the
        // folder was created for.
        var resources = myCache.GetContent(explorerNode.GetPersistentNode(), resourcesFolderNode.Parent.Path, false);
        return resources.Select(x => (IExplorerNode) new ResourceNode(x, explorerNode.Model, resourcesFolderNode))
          .ToList();
      }

      return EmptyList<IExplorerNode>.InstanceList;
    }
  }
}
