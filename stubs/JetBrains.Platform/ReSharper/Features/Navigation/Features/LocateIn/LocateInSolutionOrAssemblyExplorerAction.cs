// Stand-in for the platform's "Locate in Assembly Explorer" action: an item of the program's menus. The program has no Solution
// Explorer; the item runs the handler that the program binds to the older action of locating in the Assembly Explorer.
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.LocateIn
{
  [Action("Locate in Assembly Explorer")]
  public class LocateInSolutionOrAssemblyExplorerAction : OlderHandlerAction
  {
    public LocateInSolutionOrAssemblyExplorerAction([NotNull] ActionManager actionManager) : base(actionManager, "LocateInAssemblyExplorer") { }
  }
}
