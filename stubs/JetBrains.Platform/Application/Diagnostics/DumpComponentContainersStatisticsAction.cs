// Stand-in for the platform's "Dump Component Containers Statistics" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.Diagnostics
{
  [Action("Dump Component Containers Statistics")]
  public class DumpComponentContainersStatisticsAction : IAction
  {
  }
}
