/*
 * Action group that appends OpenProjectInVisualStudioActionHandler as the last entry of the
 * assembly explorer context menu's navigation group, as IInsertLast declares; the constructor body
 * is empty.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.None)]
  public class InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup5
    : IInsertLast<ReSharper.Feature.Services.AssemblyExplorer.AssemblyExplorerContextMenuNavigationActionGroup>
  {
    public InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup5(OpenProjectInVisualStudioActionHandler openProjectInVisualStudioActionHandler)
    {
    }
  }
}
