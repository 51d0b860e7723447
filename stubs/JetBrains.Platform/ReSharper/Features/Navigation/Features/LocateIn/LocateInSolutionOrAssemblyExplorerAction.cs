// Stand-in for the platform's "Locate in Assembly Explorer" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.LocateIn
{
  [Action("Locate in Assembly Explorer")]
  public class LocateInSolutionOrAssemblyExplorerAction : IAction
  {
  }
}
