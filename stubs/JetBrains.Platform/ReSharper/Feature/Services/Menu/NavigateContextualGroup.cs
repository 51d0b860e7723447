// Stand-in for the platform's "Navigate" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.Menu
{
  [ActionGroup("Navigate", ActionGroupInsertStyles.Submenu)]
  public class NavigateContextualGroup : IAction
  {
  }
}
