// Stand-in for the platform's "Dump Startup Tasks to JSON" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.Diagnostics
{
  [Action("Dump Startup Tasks to JSON")]
  public class DumpStartupTasksToJsonAction : IAction
  {
  }
}
