/*
 * Adds a "Locate in Assemblies" entry to the navigate-from-here menu for the declared element in
 * the current data context. No entry is produced unless the context holds both a declared element
 * and a solution.
 */
using System.Collections.Generic;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.AssemblyExplorer.Navigation
{
  [ContextNavigationProvider]
  public class NavigateToAssemblyExplorerProvider : INavigateFromHereProvider
  {
    public IEnumerable<ContextNavigation> CreateWorkflow(IDataContext dataContext)
    {
      var declaredElement = dataContext.GetData(JetBrains.ReSharper.Psi.DataContext.DataConstants.DECLARED_ELEMENT);
      if (declaredElement == null)
        yield break;

      var solution = dataContext.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        yield break;

      var assemblyExplorerManager = solution.GetComponent<IAssemblyExplorerManager>();
      // The action runs later, when the user picks the entry. It navigates to the element's node
      // using the solution the element itself reports, not the solution read from the context.
      yield return new ContextNavigation("Locate in Assemblies", "", NavigationActionGroup.Normal,
        () => NavigationUtil.LocateAndNavigateToNode(declaredElement, declaredElement.GetSolution()));
    }
  }
}
