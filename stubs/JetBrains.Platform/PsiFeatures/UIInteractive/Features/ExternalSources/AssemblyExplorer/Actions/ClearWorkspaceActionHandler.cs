// Stand-in for the platform's "Close All" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer.Actions
{
  [Action("Close All")]
  public class ClearWorkspaceActionHandler : IAction
  {
  }
}
