// Stand-in for the platform's "Implementation" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.GoToImplementation
{
  [Action("Implementation")]
  public class GotoImplementationsAction : IAction
  {
  }
}
