// Stand-in for the platform's "Open..." action: an item of the program's menus (Ctrl+O), which runs the handler that the program
// binds to the older action of adding items to the Assembly Explorer.
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer.Actions
{
  [Action("Open...")]
  public class AssemblyExplorerAddItemsActionHandler : OlderHandlerAction
  {
    public AssemblyExplorerAddItemsActionHandler([NotNull] ActionManager actionManager) : base(actionManager, "AssemblyExplorerAddItem") { }
  }
}
