// Stand-in for the platform's "Open Project in Visual Studio" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export
{
  [Action("Open Project in Visual Studio")]
  public class OpenProjectInVisualStudioActionHandler : IAction
  {
  }
}
