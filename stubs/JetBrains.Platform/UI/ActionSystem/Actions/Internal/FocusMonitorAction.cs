// Stand-in for the platform's "Focus Monitor" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.ActionSystem.Actions.Internal
{
  [Action("Focus Monitor")]
  public class FocusMonitorAction : IAction
  {
  }
}
