/*
 * Lets the navigation system open the properties view from a headers folder in the assembly tree.
 * AssemblyExplorerHeadersNavigationProvider accepts nodes whose data is a HeadersFolderNode and
 * walks up through the assembly folder to its parent to find the file path. It returns one
 * AssemblyExplorerHeadersNavigationPoint for that path, and navigating the point passes the path
 * to AssemblyPropertiesManager. Both classes use the manager instance the provider receives in its
 * constructor.
 */
using System.Collections.Generic;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Application.UI.TreeModels;
using JetBrains.Metadata.Access;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;
using JetBrains.UI.Utils;
using JetBrains.Application.UI.Icons.SearchResult;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.DotPeek.AssemblyProperties.Pages;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.ExternalSources.Resources;
using JetBrains.UI.Icons.PackageIconsService;
using JetBrains.UI.PackageIcons;
using JetBrains.UI.ThemedIcons;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.AssemblyProperties.MetadataTree
{
  public class AssemblyExplorerHeadersNavigationPoint : INavigationPoint
  {
    private readonly FileSystemPath myPeFileLocation;
    private readonly AssemblyPropertiesManager myAssemblyPropertiesManager;

    public AssemblyExplorerHeadersNavigationPoint(FileSystemPath peFileLocation, AssemblyPropertiesManager assemblyPropertiesManager)
    {
      myPeFileLocation = peFileLocation;
      myAssemblyPropertiesManager = assemblyPropertiesManager;
    }

    /// <summary>
    /// Returns true after every call to the manager; the options argument is not used.
    /// </summary>
    public bool Navigate(NavigationOptions options)
    {
      myAssemblyPropertiesManager.OpenAssemblyProperties(myPeFileLocation);
      return true;
    }

    public IconId GetPresentationImage()
    {
      return ExternalSourcesThemedIcons.MetadataView.Id;
    }

    public RichText GetPresentationText()
    {
      // The title uses only the file name, for example "PE file headers for Foo.dll".
      return new RichText(string.Format("PE file headers for {0}", myPeFileLocation.Name));
    }

    public RichText GetSecondaryPresentationText()
    {
      return RichText.Empty;
    }
  }

  [SolutionFeaturePart]
  public class AssemblyExplorerHeadersNavigationProvider : INavigationProvider<TreeModelNode>
  {
    private readonly AssemblyPropertiesManager myAssemblyPropertiesManager;

    public AssemblyExplorerHeadersNavigationProvider(AssemblyPropertiesManager assemblyPropertiesManager)
    {
      myAssemblyPropertiesManager = assemblyPropertiesManager;
    }

    /// <summary>
    /// Checks only the node type. CreateNavigationPoints can still return nothing when the parent
    /// chain or the file doesn't fit.
    /// </summary>
    public bool IsApplicable(TreeModelNode data)
    {
      return data.DataValue is HeadersFolderNode;
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(TreeModelNode target)
    {
      var headerNode = target.DataValue as HeadersFolderNode;
      if (headerNode == null)
        return new INavigationPoint[0];

      // The headers folder must sit directly under an assembly metadata folder; otherwise no point
      // is offered.
      var assemblyFolder = headerNode.Parent as AssemblyMetadataTreeFolderNode;
      if (assemblyFolder == null)
        return new INavigationPoint[0];

      // The path comes from the assembly folder's own parent. An empty path, or one with no file
      // on disk, gives no point, so points are made only for files that exist when the list is
      // built.
      var peFileLocation = assemblyFolder.Parent.Path;
      if (peFileLocation.IsEmpty || !peFileLocation.ExistsFile)
        return new INavigationPoint[0];

      return new INavigationPoint[] {new AssemblyExplorerHeadersNavigationPoint(peFileLocation, myAssemblyPropertiesManager)};
    }
  }
}
