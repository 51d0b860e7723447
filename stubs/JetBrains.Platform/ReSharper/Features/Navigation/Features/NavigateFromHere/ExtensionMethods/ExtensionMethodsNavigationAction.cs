// Stand-in for the platform's "Extension Methods" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.ExtensionMethods
{
  [Action("Extension Methods")]
  public class ExtensionMethodsNavigationAction : IAction
  {
  }
}
