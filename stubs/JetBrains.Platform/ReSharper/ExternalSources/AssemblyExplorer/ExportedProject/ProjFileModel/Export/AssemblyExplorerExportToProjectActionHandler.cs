// Stand-in for the platform's "Export to Project" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export
{
  [Action("Export to Project")]
  public class AssemblyExplorerExportToProjectActionHandler : IAction
  {
  }
}
