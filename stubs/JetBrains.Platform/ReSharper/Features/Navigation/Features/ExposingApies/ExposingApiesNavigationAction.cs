// Stand-in for the platform's "Exposing APIs" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.ExposingApies
{
  [Action("Exposing APIs")]
  public class ExposingApiesNavigationAction : IAction
  {
  }
}
