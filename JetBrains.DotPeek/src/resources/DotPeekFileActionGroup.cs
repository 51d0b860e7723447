/*
 * Declares the File submenu, whose empty constructor names its entries by parameter type in
 * display order. The entries are add items, add folder, the open-from group and NuGet packages
 * config. Then come open and save assembly list and clear workspace, then export to project and
 * PDB generation, then print and print preview. Exit comes last.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Actions;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.NuPeek.Handlers;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration;
using JetBrains.ReSharper.ExternalSources.Menu;
using JetBrains.Standalone.TextControl.TextControl.Actions;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&File")]
  public class DotPeekFileActionGroup : IAction
  {
    /// <summary>
    /// Each Separator parameter marks a divider between groups. They carry different names only
    /// because C# parameters must be unique.
    /// </summary>
    public DotPeekFileActionGroup(
      AssemblyExplorerAddItemsActionHandler assemblyExplorerAddItemsActionHandler,
      AssemblyExplorerAddFolderActionHandler assemblyExplorerAddFolderActionHandler,
      Separator sep1,
      AssemblyExplorerActionBarOpenFromActionGroup assemblyExplorerActionBarOpenFromActionGroup,
      OpenNugetPackagesConfigActionHandler openNugetPackagesConfigActionHandler,
      Separator sep3,
      OpenAssemblyListActionHandler openAssemblyListActionHandler,
      SaveAssemblyListActionHandler saveAssemblyListActionHandler,
      ClearWorkspaceActionHandler clearWorkspaceActionHandler,
      Separator sep4,
      AssemblyExplorerExportToProjectActionHandler assemblyExplorerExportToProjectActionHandler,
      GeneratePdbActionHandler generatePdbActionHandler,
      Separator sep5,
      TextControlPrintActionHandler textControlPrintActionHandler,
      TextControlPrintPreviewActionHandler textControlPrintPreviewActionHandler,
      Separator sep6,
      ApplicationExitActionHandler applicationExitActionHandler)
    {
    }
  }
}
