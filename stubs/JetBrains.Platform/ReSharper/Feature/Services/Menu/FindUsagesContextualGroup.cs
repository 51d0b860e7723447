// Stand-in for the platform's "Find Usages" group: a menu of the program's menus, with the Find Usages action.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;

namespace JetBrains.ReSharper.Feature.Services.Menu
{
  [ActionGroup("Find Usages", ActionGroupInsertStyles.Submenu)]
  public class FindUsagesContextualGroup : IAction
  {
    public FindUsagesContextualGroup(FindUsagesAction findUsages) { }
  }
}
