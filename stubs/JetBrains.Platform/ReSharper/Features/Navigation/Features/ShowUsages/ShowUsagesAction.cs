// Stand-in for the platform's "Show Usages" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.ShowUsages
{
  [Action("Show Usages")]
  public class ShowUsagesAction : IAction
  {
  }
}
