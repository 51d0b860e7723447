// Stand-in for the platform's "Project/PDB Generation Log" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.Generation.ToolWindow
{
  [Action("Project/PDB Generation Log")]
  public class ShowGenerationWindowActionHandler : IAction
  {
  }
}
