// Stand-in for the platform's ways a group shows its items in a menu.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public enum ActionGroupInsertStyles
  {
    None,
    Submenu,
    Embedded,
    Separated,
    AddNothing,
    AddSeparatorsAroundGroup,
    OnlyWhenContextExists,
    LookFromStyle,
  }
}
