/*
 * Declares the tabbed-window menu as an action group, registered by its attribute under the name
 * TabbedWindowActions with id 5264 and the LookFromStyle insert style.
 */
namespace JetBrains.Standalone.TabWell.resources
{
  using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;
  using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
  using JetBrains.UI.resources;

  /// <summary>
  /// The constructor parameters give the order of the menu entries, with Separator parameters
  /// marking the breaks between groups.
  /// </summary>
  [ActionGroup("TabbedWindowActions", ActionGroupInsertStyles.LookFromStyle, Id = 5264)]
  public class TabbedWindowActionsActionGroup : IAction
  {
    /// <summary>
    /// The body is empty and stores nothing. The three separators split the entries into four
    /// groups: close-all; copy full path and open containing folder; float, dock, dock as document
    /// and auto-hide; then new horizontal and vertical tab groups.
    /// </summary>
    public TabbedWindowActionsActionGroup(CloseAllGroupActionGroup closeAllGroupActionGroup,
      Separator sep,
      CopyFullPathActionHandler copyFullPathActionHandler,
      OpenContainingFolderActionHandler openContainingFolderActionHandler,
      Separator sep1,
      FloatActionHandler floatActionHandler,
      DockActionHandler dockActionHandler,
      DockAsDocumentActionHandler dockAsDocumentActionHandler,
      AutoHideActionHandler autoHideActionHandler,
      Separator sep2,
      NewHorizontalTabGroupActionHandler newHorizontalTabGroupActionHandler,
      NewVerticalTabGroupActionHandler newVerticalTabGroupActionHandler)
{
}
}
}
