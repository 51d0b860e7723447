// Stand-in for the platform's "Type of Symbol" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.GoToDeclaration
{
  [Action("Type of Symbol")]
  public class GotoTypeDeclarationAction : IAction
  {
  }
}
