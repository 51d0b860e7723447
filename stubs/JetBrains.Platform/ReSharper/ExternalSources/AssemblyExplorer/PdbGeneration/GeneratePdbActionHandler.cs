// Stand-in for the platform's "Generate PDB" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration
{
  [Action("Generate PDB")]
  public class GeneratePdbActionHandler : IAction
  {
  }
}
