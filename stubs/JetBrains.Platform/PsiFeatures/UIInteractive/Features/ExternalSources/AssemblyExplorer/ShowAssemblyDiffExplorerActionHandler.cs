// Stand-in for the platform's "Assembly Diff" action: an item of the program's menus. In place of the platform's window of
// the two assemblies' differences, the two assemblies selected go to the diff tool as "Compare Assemblies" hands them on.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions;

namespace JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer
{
  [Action("Assembly Diff")]
  public class ShowAssemblyDiffExplorerActionHandler : AssemblyDiffExplorerCompareActionHandler
  {
  }
}
