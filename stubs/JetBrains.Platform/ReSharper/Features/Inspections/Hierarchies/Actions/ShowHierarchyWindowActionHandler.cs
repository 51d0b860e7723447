// Stand-in for the platform's "Hierarchies" action: an item of the program's menus that shows its tool window.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions
{
  [Action("Hierarchies")]
  public class ShowHierarchyWindowActionHandler : ActivateToolWindowActionHandler<HierarchyToolWindowDescriptor>
  {
  }
}
