/*
 * Places the save-document-as handler in the tabbed window actions group, directly after the
 * open-containing-folder handler. The constructor parameter is the inserted action, and the body
 * is empty.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Standalone.TabWell.resources;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;

namespace JetBrains.DotPeek.Actions
{
  public class InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup : IAction, IInsertAfter<TabbedWindowActionsActionGroup, OpenContainingFolderActionHandler>
  {
    public InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup(SaveDocumentAsActionHandler saveDocumentAsActionHandler) {}
  }
}
