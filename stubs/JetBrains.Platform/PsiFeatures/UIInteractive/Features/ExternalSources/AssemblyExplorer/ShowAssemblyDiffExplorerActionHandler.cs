// Stand-in for the platform's "Assembly Diff" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer
{
  [Action("Assembly Diff")]
  public class ShowAssemblyDiffExplorerActionHandler : IAction
  {
  }
}
