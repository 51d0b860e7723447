// Stand-in for the platform's "Declaration" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.GoToDeclaration
{
  [Action("Declaration")]
  public class GotoDeclarationAction : IAction
  {
  }
}
