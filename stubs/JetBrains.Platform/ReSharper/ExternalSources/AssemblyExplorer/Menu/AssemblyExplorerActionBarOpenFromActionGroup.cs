// Stand-in for the platform's "Open From" group: a menu of the program's menus, with the item that opens assemblies from the GAC.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu
{
  [ActionGroup("Open From", ActionGroupInsertStyles.Submenu)]
  public class AssemblyExplorerActionBarOpenFromActionGroup : IAction
  {
    public AssemblyExplorerActionBarOpenFromActionGroup(OpenFromGacAction openFromGac) { }
  }
}
