// Stand-in for the platform's group of the information items of the Assembly Explorer's context menu.
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.AssemblyExplorer
{
  [ActionGroup(ActionGroupInsertStyles.Embedded)]
  public class AssemblyExplorerContextMenuInfoActionGroup : IAction
  {
  }
}
