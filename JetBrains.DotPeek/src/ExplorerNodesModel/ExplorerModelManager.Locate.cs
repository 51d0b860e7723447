using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel.Locators;
using JetBrains.ReSharper.Feature.Services.Components;
using JetBrains.TreeModels;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
  public partial class ExplorerModelManager
  {
    /// <summary>
    /// The tree nodes of the target, as the applicable locators find them each in the scope it provides; empty when none finds any.
    /// </summary>
    public ICollection<TreeModelNode> LocateNodes(object target, AssemblyExplorerTreeModel treeModel)
    {
      var locators = myApplicableProviders.
        GetProviders<IAssemblyExplorerLocator>(locator => locator.IsApplicable(target)).
        ToList().FilterOverriddenComponents();

      return locators.SelectMany(locator => locator.LocateNodes(target, treeModel, locator.ProvideScope(target, treeModel)) ?? new List<TreeModelNode>()).
        Distinct().ToList();
    }
  }
}
