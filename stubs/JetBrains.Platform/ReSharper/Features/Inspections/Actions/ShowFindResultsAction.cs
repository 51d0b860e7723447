// Stand-in for the platform's "Find Results" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Inspections.Actions
{
  [Action("Find Results")]
  public class ShowFindResultsAction : IAction
  {
  }
}
