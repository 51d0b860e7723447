/*
 * Declares the main menu, the toolbar and the editor context menu, plus two insertions into the
 * tabbed window actions group. Each group's empty constructor lists its entries by parameter type
 * in order. The insert interfaces place a group relative to an existing one. MainMenuActionGroup
 * collects the top-level submenus, and its definition is the one DotPeekActionPresentationHelper
 * looks up and excludes.
 */
using JetBrains.Application.Help;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.NuPeek.Handlers;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration;
using JetBrains.ReSharper.ExternalSources.Menu;
using JetBrains.Standalone.TabWell.resources;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking.Actions;
using JetBrains.Standalone.TextControl.TextControl.Actions;
using JetBrains.DotPeek.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer.Actions;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.ILViewer.Actions;

namespace JetBrains.DotPeek.resources
{
  /// <summary>
  /// IInsertFirst puts the external source information group and a separator at the start of
  /// TabbedWindowActionsActionGroup.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.None)]
  public class InsertIntoTabbedWindowActionsAnchoredActionGroup
    : IInsertFirst<Standalone.TabWell.resources.TabbedWindowActionsActionGroup>
  {
    public InsertIntoTabbedWindowActionsAnchoredActionGroup(
      ExternalSourceInformationActionGroup externalSourceInformationActionGroup,
      Separator sep
    )
    {
    }
  }

  /// <summary>
  /// IInsertAfter places the save-document-as handler right after the existing open containing
  /// folder entry.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.None)]
  public class InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup
    : IInsertAfter<Standalone.TabWell.resources.TabbedWindowActionsActionGroup, OpenContainingFolderActionHandler>
  {
    public InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup(
      SaveDocumentAsActionHandler saveDocumentAsActionHandler)
    {
    }
  }

  /// <summary>
  /// Editor context menu registered under the id SyntaxEditorContextMenu. It holds navigation and
  /// locate, then find usages, then type hierarchy and IL view, then the text control's own
  /// actions.
  /// </summary>
  [ActionGroup("SyntaxEditorContextMenu", ActionGroupInsertStyles.Submenu)]
  public class SyntaxEditorContextMenuActionGroup : IAction
  {
    public SyntaxEditorContextMenuActionGroup(
      NavigateContextualGroup navigateContextual,
      LocateInSolutionOrAssemblyExplorerAction locateInAssemblyExplorerAction,
      Separator sep,
      FindUsagesContextualGroup findUsagesContext,
      Separator sep1,
      BrowseTypeHierarchyAction browseTypeHierarchyAction,
      ViewIlCodeActionHandler viewIlCodeActionHandler,
      Separator sep2,
      ContextMenuTextControlActionsActionGroup contextMenuTextControlActionsActionGroup)
    {
    }
  }

  /// <summary>
  /// Toolbar registered as DotPeek.Toolbar. It holds back and forward navigation, then the
  /// compiler-generated code, metadata token value and symbol server handlers, and it ends with a
  /// separator.
  /// </summary>
  [ActionGroup("DotPeek.Toolbar", ActionGroupInsertStyles.Submenu)]
  public class ToolbarActionGroup : IAction
  {
    public ToolbarActionGroup(
      DotPeekNavigateBackwardAction dotPeekNavigateBackwardAction,
      DotPeekNavigateForwardAction dotPeekNavigateForwardAction,
      Separator sep,
      ShowCompilerGeneratedCodeActionHandler showCompilerGeneratedCodeActionHandler,
      ShowMetadataTokenValuesActionHandler showMetadataTokenValuesActionHandler,
      SwitchSymbolServerActionHandler switchSymbolServerActionHandler,
      Separator sep1)
    {
    }
  }

  /// <summary>
  /// Top-level menu with the seven submenus in parameter order, from File to Help.
  /// </summary>
  [ActionGroup("DotPeek.MainMenu", ActionGroupInsertStyles.None)]
  public class MainMenuActionGroup : IAction
  {
    public MainMenuActionGroup(
      DotPeekFileActionGroup dotPeekFileActionGroup,
      DotPeekViewActionGroup dotPeekViewActionGroup,
      DotPeekNavigateActionGroup dotPeekNavigateActionGroup,
      DotPeekInspectActionGroup dotPeekInspectActionGroup,
      DotPeekToolsActionGroup dotPeekToolsActionGroup,
      DotPeekWindowsActionGroup dotPeekWindowsActionGroup,
      DotPeekHelpActionGroup dotPeekHelpActionGroup)
    {
    }
  }
}
