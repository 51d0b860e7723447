/*
 * F4 action, placed last in the assembly explorer and process explorer context menus, that shows
 * the properties window for the current solution. Update enables it only when the context holds a
 * solution. Execute reads the solution again and activates that solution's
 * PropertiesWindowManager, which refreshes the panel before showing it.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;
using JetBrains.ReSharper.Psi.Resources;
using JetBrains.DotPeek.ProcessExplorer.Actions;

namespace JetBrains.DotPeek.PropertiesWindow
{
  [Action("&Properties",
    IdeaShortcuts = new[]{"F4"},
    VsShortcuts = new[]{"F4"},
    Icon = typeof (PsiSymbolsThemedIcons.Property))]
  public class ShowPropertiesWindowAction : IExecutableAction,
    IInsertLast<AssemblyExplorerContextMenuInfoActionGroup>,
    IInsertLast<ProcessExplorerContextMenuActionGroup>
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.GetData(ProjectModelDataConstants.SOLUTION) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      // Checked again because Execute receives its own context and does nothing without a
      // solution.
      if (solution == null)
        return;
      
      solution.GetComponent<PropertiesWindowManager>().Activate();
    }
  }
}
