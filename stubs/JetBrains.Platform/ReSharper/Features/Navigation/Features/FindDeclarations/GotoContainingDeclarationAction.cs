// Stand-in for the platform's "Containing Declaration" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindDeclarations
{
  [Action("Containing Declaration")]
  public class GotoContainingDeclarationAction : IAction
  {
  }
}
