/*
 * Hides the assembly properties command, rather than only disabling it, whenever IsAvailable
 * rejects the context.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  [ActionHandler]
  public partial class AssemblyExplorerShowAssemblyPropertiesActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      if (IsAvailable(context))
        return true;
      // Setting Visible to false removes the item from the menu instead of showing it greyed out.
      presentation.Visible = false;
      return false;
    }
  }
}
