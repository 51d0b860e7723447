// Stand-in for the platform's "Find Usages" action: an action the program binds a shortcut to.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsages
{
  [Action("Find Usages")]
  public class FindUsagesAction : IAction
  {
  }
}
