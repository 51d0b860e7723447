// Stand-in for the platform's "Compare Assemblies" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions
{
  [Action("Compare Assemblies")]
  public class AssemblyDiffExplorerCompareActionHandler : IAction
  {
  }
}
