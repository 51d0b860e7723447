// Stand-in for the platform's "Help" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Actions
{
  [Action("Help")]
  public class ShowHelpAction : IAction
  {
  }
}
