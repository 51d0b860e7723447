// Stand-in for the platform's Assembly Explorer context menu (id "AssemblyExplorerContextMenu"): its navigation and information groups.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.AssemblyExplorer
{
  [ActionGroup(ActionGroupInsertStyles.None)]
  public class AssemblyExplorerContextMenuActionGroup : IAction
  {
    public AssemblyExplorerContextMenuActionGroup(AssemblyExplorerContextMenuNavigationActionGroup navigation, AssemblyExplorerContextMenuInfoActionGroup info) { }
  }
}
