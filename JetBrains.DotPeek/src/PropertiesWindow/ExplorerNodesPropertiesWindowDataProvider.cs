/*
 * Supplies the properties panel with an object that describes the selected assembly explorer node.
 * It asks only for the tree model nodes constant and takes the first selected node whose value is
 * an IExplorerNode. It hands that node to the first INodePropertiesProvider that accepts it, after
 * overridden providers are filtered out. Any missing step returns null, meaning this provider has
 * nothing to show.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Extensibility;
using JetBrains.IDE.TreeBrowser;
using JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders;
using JetBrains.ProjectModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services.Components;
using JetBrains.Util;
using System.Linq;

namespace JetBrains.DotPeek.PropertiesWindow
{
  [SolutionComponent]
  public class ExplorerNodesPropertiesWindowDataProvider : IPropertiesWindowDataProvider
  {
    /// <summary>
    /// Returned as SelectionContextDataConstants; the properties window manager reads exactly these
    /// constants from the active control.
    /// </summary>
    private static readonly IDataConstant[] ourConstants = { TreeModelBrowser.TREE_MODEL_NODES };

    private readonly SolutionFeaturePartsContainer mySolutionFeaturePartsContainer;

    public ExplorerNodesPropertiesWindowDataProvider(SolutionFeaturePartsContainer solutionFeaturePartsContainer)
    {
      mySolutionFeaturePartsContainer = solutionFeaturePartsContainer;
    }

    public IDataConstant[] SelectionContextDataConstants => ourConstants;

    public object PresentData(IDataContext selectionContext)
    {
      var nodes = selectionContext.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return null;

      // Only the first explorer node counts; when several are selected, the rest are ignored.
      var explorerNode = nodes.SelectNotNull(node => node.DataValue as IExplorerNode).FirstOrDefault();
      if (explorerNode == null)
        return null;

      // Overridden components are removed before the first one is picked, so an overriding
      // provider wins over the one it replaces.
      var providers =
        mySolutionFeaturePartsContainer.GetFeatureParts<INodePropertiesProvider>(
          provider => provider.IsApplicable(explorerNode))
          .ToList()
          .FilterOverriddenComponents();
      
      var provider = providers.FirstOrDefault();

      if (provider == null)
        return null;

      return provider.GetProperties(explorerNode);
    }
  }
}
