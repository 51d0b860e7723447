/*
 * Declares an embedded action group placed after CopyItemFullPathActionHandler within
 * InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup2, as its IInsertAfter interface states.
 * Its constructor takes only the open-project-in-Visual-Studio action, and the constructor body is
 * empty.
 */
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.Embedded)]
  public class InsertIntoAssemblyExplorerContextMenuAnchoredCopyItemFullPathActionGroup : IAction,
    IInsertAfter<InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup2, CopyItemFullPathActionHandler>
  {
    public InsertIntoAssemblyExplorerContextMenuAnchoredCopyItemFullPathActionGroup(OpenProjectInVisualStudioActionHandler openProjectInVisualStudioActionHandler)
    {
    }
  }
}
