// Stand-in for the platform's "Check for Updates" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.Updates
{
  [Action("Check for Updates")]
  public class CheckUpdatesManuallyAction : IAction
  {
  }
}
