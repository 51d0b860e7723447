/*
 * Enables the "open from GAC" command only when a solution is present. When run, it shows the GAC
 * picker dialog and adds each chosen assembly path to the assembly explorer.
 */
using System.Linq;
using JetBrains.ActionManagement;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.DataContext;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.DotPeek.AssemblyExplorer;

namespace JetBrains.DotPeek.OpenFromGac
{
  [ActionHandler]
  public class OpenFromGacActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.GetData(DataConstants.SOLUTION) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null)
        return;

      var owner = solution.GetComponent<OpenFromGacDialogOwner>();
      var paths = owner.Execute();
      // A cancelled dialog returns null and an empty selection returns no paths; in either case
      // nothing is added.
      if (paths != null && paths.Any())
      {
        var assemblyExplorerManager = solution.GetComponent<IAssemblyExplorerManager>();
        assemblyExplorerManager.AddItemsByPath(paths);
      }
    }
  }
}
