// Stand-in for the platform's "Hierarchies" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions
{
  [Action("Hierarchies")]
  public class ShowHierarchyWindowActionHandler : IAction
  {
  }
}
