// Stand-in for the platform's "Navigation" group: a menu of the program's menus.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.AssemblyExplorer
{
  [ActionGroup("Navigation", ActionGroupInsertStyles.Submenu)]
  public class AssemblyExplorerContextMenuNavigationActionGroup : IAction
  {
  }
}
