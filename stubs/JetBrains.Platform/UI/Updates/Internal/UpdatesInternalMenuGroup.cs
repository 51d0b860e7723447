// Stand-in for the platform's "Updates" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.Updates.Internal
{
  [ActionGroup("Updates", ActionGroupInsertStyles.Submenu)]
  public class UpdatesInternalMenuGroup : IAction
  {
  }
}
