/*
 * Declares the process browser's toolbar submenu as an action group. Its content is the list of
 * handlers and separators its constructor takes, and the class runs no code of its own.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  /// <summary>
  /// Submenu for the process browser toolbar; separators split adding assemblies, view toggles, and
  /// find/refresh.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Id = 9307)]
  public class ProcessExplorerActionBarActionGroup : IAction
  {
    /// <summary>
    /// Its only role is to list the members, so the body stays empty. Reordering, adding or
    /// removing a parameter changes the toolbar items, and the two Separator parameters mark where
    /// the item groups break.
    /// </summary>
    public ProcessExplorerActionBarActionGroup(ProcessExplorerAssemblyAddActionHandler assemblyAddAction, Separator sep1, ProcessExplorerShowProcessTreeActionHandler showProcessHierarchyAction, ProcessExplorerShowClrTreeActionHandler groupByClrAction, ProcessExplorerShowAllProcessesActionHandler showNativeProcessesAction, ProcessExplorerShowAllModulesActionHandler showNativeModulesAction, Separator sep2, ProcessExplorerFindProcessActionHandler findProcessByWindowAction, ProcessExplorerRefreshActionHandler refreshAction)
    {
    }
  }
}
