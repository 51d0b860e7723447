// Stand-in for the platform's "Type Hierarchy" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions
{
  [Action("Type Hierarchy")]
  public class BrowseTypeHierarchyAction : IAction
  {
  }
}
