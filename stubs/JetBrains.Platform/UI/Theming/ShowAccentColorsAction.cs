// Stand-in for the platform's "Accent Colors" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.UI.Theming
{
  [Action("Accent Colors")]
  public class ShowAccentColorsAction : IAction
  {
  }
}
