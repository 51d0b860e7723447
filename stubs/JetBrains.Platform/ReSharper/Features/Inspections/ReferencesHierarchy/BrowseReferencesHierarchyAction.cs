// Stand-in for the platform's "References Hierarchy" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Inspections.ReferencesHierarchy
{
  [Action("References Hierarchy")]
  public class BrowseReferencesHierarchyAction : IAction
  {
  }
}
