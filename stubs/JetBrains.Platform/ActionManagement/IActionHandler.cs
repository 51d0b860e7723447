// Stand-in for the platform's action handler of the older action system: an executable action under its older name, so the action manager registers it too.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.ActionManagement
{
  public interface IActionHandler : IExecutableAction
  {
  }
}
