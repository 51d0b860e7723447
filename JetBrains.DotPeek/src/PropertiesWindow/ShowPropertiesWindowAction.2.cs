/*
 * Adds a "Properties" action, bound to F4 in both shortcut schemes and placed last in the assembly
 * explorer and process explorer context menus. The action is enabled only when the data context
 * has a solution, and it opens the Properties window through that solution's
 * PropertiesWindowManager.
 */
using JetBrains.Application.Extensibility;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;
using JetBrains.ReSharper.Psi.Resources;
using JetBrains.UI.SrcView.ProcessExplorer.Actions;

namespace JetBrains.DotPeek.PropertiesWindow
{
   [Action("&Properties",
      Icon = typeof (PsiSymbolsThemedIcons.Property), VsShortcuts = new[] {"F4"},
      IdeaShortcuts = new[] {"F4"}
      )]
   public class ShowPropertiesWindowAction :
      IExecutableAction, IInsertLast<AssemblyExplorerContextMenuInfoActionGroup>,
      IInsertLast<ProcessExplorerContextMenuActionGroup>
   {
      #region IExecutableAction Members

      bool IExecutableAction.Update(Application.DataContext.IDataContext context,
                                    Application.UI.Actions.ActionPresentation presentation,
                                    Application.UI.Actions.DelegateUpdate nextUpdate)
      {
         // Enabled only when a solution is open, because the window manager is a solution
         // component.
         return context.GetData(ProjectModelDataConstants.SOLUTION) != null;
      }

      void IExecutableAction.Execute(Application.DataContext.IDataContext context,
                                     Application.UI.Actions.DelegateExecute nextExecute)
      {
         var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
         if (solution == null)
            return;
         // Creates the window control, fills it at once and shows it.
         solution.GetComponent<PropertiesWindowManager>().Activate();
      }

      #endregion
   }
}
