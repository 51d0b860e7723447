// Stand-in for the platform's "Derived Symbols" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindHierarchy
{
  [Action("Derived Symbols")]
  public class GotoInheritorsAction : IAction
  {
  }
}
