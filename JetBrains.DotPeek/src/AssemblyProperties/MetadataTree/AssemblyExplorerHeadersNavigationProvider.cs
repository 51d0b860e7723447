/*
 * Lets navigation from the Headers folder in the assembly explorer's metadata tree open that
 * assembly's PE headers view. IsApplicable only checks that the node's meaningful value is a
 * HeadersFolderNode. CreateNavigationPoints then walks up two levels: from the headers folder to
 * its AssemblyMetadataTreeFolderNode parent, and from there to the assembly location node. It
 * yields a single navigation point only when that location is non-empty and exists.
 */
using System.Collections.Generic;
using JetBrains.Application.UI.TreeModels;
using JetBrains.Metadata.Reader.API;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes.MetadataTree;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.ReSharper.Feature.Services.Tree.Async;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.MetadataTree
{
  [SolutionFeaturePart]
  public class AssemblyExplorerHeadersNavigationProvider : INavigationProvider<TreeModelNode>
  {
    private readonly AssemblyPropertiesManager myAssemblyPropertiesManager;

    public AssemblyExplorerHeadersNavigationProvider(AssemblyPropertiesManager assemblyPropertiesManager)
    {
      myAssemblyPropertiesManager = assemblyPropertiesManager;
    }

    public bool IsApplicable(TreeModelNode data)
    {
      var value = TreeModelNodeUtil.GetMeaningfulDataValue(data) as HeadersFolderNode;
      return value != null;
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(TreeModelNode target)
    {
      var headersFolderNode = TreeModelNodeUtil.GetMeaningfulDataValue(target) as HeadersFolderNode;
      // Every failed step returns the shared empty list, never null.
      if (headersFolderNode == null)
        return EmptyList<INavigationPoint>.InstanceList;

      var metadataFolderNode = headersFolderNode.Parent as AssemblyMetadataTreeFolderNode;
      if (metadataFolderNode == null)
        return EmptyList<INavigationPoint>.InstanceList;

      // This parent is cast directly, so it throws if it is not an IAssemblyLocationNode.
      var location = ((IAssemblyLocationNode) metadataFolderNode.Parent).Location;
      if (location.IsNullOrEmpty() || !location.Exists())
        return EmptyList<INavigationPoint>.InstanceList;

      return new[] {new AssemblyExplorerHeadersNavigationPoint(location, myAssemblyPropertiesManager)};
    }
  }
}
