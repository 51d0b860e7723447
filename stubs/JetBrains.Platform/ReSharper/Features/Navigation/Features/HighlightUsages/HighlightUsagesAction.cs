// Stand-in for the platform's "Highlight Usages in File" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.HighlightUsages
{
  [Action("Highlight Usages in File")]
  public class HighlightUsagesAction : IAction
  {
  }
}
