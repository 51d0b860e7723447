/*
 * Adds items to the document tab's action menu through anchored groups whose constructor
 * parameters list their items in order. One group puts the external source information group and a
 * separator at the very top. The other places Save Document As right after Open Containing Folder.
 * AddNothing keeps both groups from adding separators of their own.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Actions;
using JetBrains.ReSharper.ExternalSources.Menu;
using JetBrains.Standalone.TabWell.resources;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.AddNothing)]
  public class InsertIntoTabbedWindowActionsAnchoredActionGroup : IAction, IInsertFirst<TabbedWindowActionsActionGroup>
  {
    public InsertIntoTabbedWindowActionsAnchoredActionGroup(
      ExternalSourceInformationActionGroup externalSourceInformationActionGroup,
      Separator sep
    )
    {
    }
  }

  [ActionGroup(ActionGroupInsertStyles.AddNothing)]
  public class InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup : IAction, IInsertAfter<TabbedWindowActionsActionGroup, JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions.OpenContainingFolderActionHandler>
  {
    public InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup(SaveDocumentAsActionHandler saveDocumentAsActionHandler)
    {
    }
  }
}
