/*
 * Declares the process browser's context menu entries as an embedded action group. Unlike the
 * toolbar's submenu group, these items are placed directly into the enclosing menu.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  /// <summary>
  /// Embedded group for the process browser context menu; parameter order is item order.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Embedded, Id = 9038)]
  public class ProcessExplorerContextMenuActionGroup : IAction
  {
    /// <summary>
    /// To add or move an entry, add or move a handler parameter here. The last entry comes from the
    /// properties window namespace rather than from the process explorer actions.
    /// </summary>
    public ProcessExplorerContextMenuActionGroup(ProcessExplorerAssemblyAddActionHandler processExplorerAssemblyAddActionHandler, ProcessExplorerLocateItemInFileExplorerActionHandler processExplorerLocateItemInFileExplorerActionHandler, ProcessExplorerCopyItemFullPathActionHandler processExplorerCopyItemFullPathActionHandler, ShowPropertiesWindowAction showPropertiesWindowAction)
    {
    }
  }
}
