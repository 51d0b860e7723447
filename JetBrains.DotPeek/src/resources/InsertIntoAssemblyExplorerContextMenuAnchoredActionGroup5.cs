/*
 * Appends an unnamed group to the end of the assembly explorer's context-menu navigation group.
 * Its single constructor parameter, the open-project-in-Visual-Studio handler, becomes its only
 * item, and AddNothing adds no separators around it.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.AddNothing)]
  public class InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup5 : IAction, IInsertLast<AssemblyExplorerContextMenuNavigationActionGroup>
  {
    public InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup5(OpenProjectInVisualStudioActionHandler openProjectInVisualStudioActionHandler)
    {
    }
  }
}
