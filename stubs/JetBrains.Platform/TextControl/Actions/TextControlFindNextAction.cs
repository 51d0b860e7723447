// Stand-in for the platform's "Find Next" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("Find Next")]
  public class TextControlFindNextAction : IAction
  {
  }
}
