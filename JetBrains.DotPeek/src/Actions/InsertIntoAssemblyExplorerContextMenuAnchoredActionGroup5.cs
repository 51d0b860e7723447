/*
 * Adds the open-project-in-Visual-Studio handler at the end of the Assembly Explorer context
 * menu's navigation group. The constructor parameter is the inserted action, and the body is
 * empty.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;

namespace JetBrains.DotPeek.Actions
{
  public class InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup5 : IAction, IInsertLast<AssemblyExplorerContextMenuNavigationActionGroup>
  {
    public InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup5(
      OpenProjectInVisualStudioActionHandler openProjectInVisualStudioActionHandler) {}
  }
}
