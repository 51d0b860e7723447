// Stand-in for the platform's "close all" group of a tab's context menu.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.resources
{
  [ActionGroup(ActionGroupInsertStyles.Embedded)]
  public class CloseAllGroupActionGroup : IAction
  {
  }
}
