// Stand-in for the platform's "Find Usages" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.Menu
{
  [ActionGroup("Find Usages", ActionGroupInsertStyles.Submenu)]
  public class FindUsagesContextualGroup : IAction
  {
  }
}
