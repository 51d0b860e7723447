/*
 * Declares the Options and Outlining menu groups and the text control context-menu group. The
 * constructor parameters list each group's member actions in order. The constructor bodies are
 * empty because the parameters alone carry the membership.
 */
using JetBrains.TextControl.Actions;
using JetBrains.UI.ActionsRevised;
using JetBrains.Standalone.TextControl.TextControl.Actions.Outlining;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  /// <summary>
  /// OnlyWhenContextExists inserts the group only where a context exists for it; Id and Text
  /// identify the group and give its menu caption.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.OnlyWhenContextExists, Id = 3031, Text = "&Options")]
  public class TextControlOptionsActionGroup : IAction
  {
    public TextControlOptionsActionGroup(
      ToggleWordWrapActionHandler toggleWordWrapActionHandler,
      ToggleWhitespacesActionHandler toggleWhitespacesActionHandler,
      ToggleLineNumbersActionHandler toggleLineNumbersActionHandler)
    { }
  }
  
  /// <summary>
  /// Outlining group holding six outlining commands.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.OnlyWhenContextExists, Id = 3032, Text = "Out&lining")]
  public class OutliningActionGroup : IAction
  {
    public OutliningActionGroup(
      CollapseToDefinitionsActionHandler collapseToDefinitionsActionHandler,
      ToggleOutliningExpansionActionHandler toggleOutliningExpansionActionHandler,
      ToggleAllOutliningActionHandler toggleAllOutliningActionHandler,
      StopOutliningActionHandler stopOutliningActionHandler,
      StopHidingCurrentActionHandler stopHidingCurrentActionHandler,
      StartAutomaticOutliningActionHandler startAutomaticOutliningActionHandler)
    { }
  }
  
  /// <summary>
  /// Has a string name besides its Id and uses no insert style; its members are the cut, copy,
  /// paste and delete handlers.
  /// </summary>
  [ActionGroup("ContextMenuTextControlActions", ActionGroupInsertStyles.None, Id = 3034)]
  public class ContextMenuTextControlActionsActionGroup : IAction
  {
    public ContextMenuTextControlActionsActionGroup(
      TextControl_Cut cutActionHandler,
      TextControl_Copy copyActionHandler,
      TextControl_Paste pasteActionHandler,
      TextControl_Delete deleteActionHandler)
    { }
  }
}
