/*
 * An action that adds assemblies selected in the process explorer tree to the assembly explorer.
 * Update and Execute both call GetAssemblyPaths, which needs a solution and a ProcessExplorer
 * component in the context. It maps the tree selection to file paths. Update picks a singular or
 * plural caption and enables the action for at least one path. Execute passes the list to
 * IAssemblyExplorerManager.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using static JetBrains.Application.UI.Options.Options.ThemedIcons.OptionsThemedIcons;
using System;
using System.Collections.Generic;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.Util;
using System.Linq;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Add Assembly to Assembly Explorer", Id = 6609, Icon = typeof (MountLayer))]
  public class ProcessExplorerAssemblyAddActionHandler : INeedMainThreadToUpdateAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var selectedItems = GetAssemblyPaths(context);
      // A null list counts as zero. Three paths give the plural caption and an enabled action, one
      // path gives the singular caption, and zero paths keep the singular caption but disable the
      // action.
      int cnt = selectedItems == null ? 0 : selectedItems.Count;
      presentation.Text = (cnt > 1)
                            ? "Add Assemblies to Assembly Explorer"
                            : "Add Assembly to Assembly Explorer";
      return cnt > 0;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var tokens = GetAssemblyPaths(context);
      if (tokens == null)
        return;
      var assemblyExplorerManager = solution.TryGetComponent<IAssemblyExplorerManager>();
      // With an empty list or no manager component, nothing is added.
      if (tokens.Any() && assemblyExplorerManager != null)
        assemblyExplorerManager.AddItemsByPath(tokens);
    }

    [CanBeNull]
    private IList<FileSystemPath>  GetAssemblyPaths(IDataContext context)
    {
      // The solution is only checked for presence; without one, no paths are returned.
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return null;
      var processExplorer = context.TryGetComponent<ProcessExplorer>();
      if (processExplorer == null)
        return null;
      return processExplorer.GetAssemblyPaths(context.GetData(ProcessExplorerPanel.ProcessTreeSelectedItems));
    }
  }
}
