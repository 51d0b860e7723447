// Stand-in for the platform's "Find Results" action: an item of the program's menus that shows its tool window.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.ReSharper.Features.Inspections.Actions
{
  [Action("Find Results")]
  public class ShowFindResultsAction : ActivateToolWindowActionHandler<FindResultsToolWindowDescriptor>
  {
  }
}
