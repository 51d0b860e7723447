// Stand-in for the platform's "Notifications" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.Notifications
{
  [Action("Notifications")]
  public class ShowUserNotificationsAction : IAction
  {
  }
}
