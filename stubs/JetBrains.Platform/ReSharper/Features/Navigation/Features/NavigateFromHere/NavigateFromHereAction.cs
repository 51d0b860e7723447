// Stand-in for the platform's "Navigate To" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere
{
  [Action("Navigate To")]
  public class NavigateFromHereAction : IAction
  {
  }
}
