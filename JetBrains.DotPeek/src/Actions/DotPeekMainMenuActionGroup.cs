/*
 * Builds the main menu bar as a tree of action groups that hold no state and run no code. Each
 * class implements IAction and has an empty constructor, so its parameter list is all it
 * contributes. DotPeekMainMenuActionGroup takes the seven top-level groups, and each of those
 * takes its items and Separator parameters. Adding, removing or moving an entry means editing a
 * parameter list here, since there are no fields or methods to keep in step. One action type can
 * sit in two groups, as ShowProcessExplorerActionHandler does in Tools and in Windows.
 */
using JetBrains.Application.Notifications;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionSystem.Actions;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.DotPeek.PdbLog;
using JetBrains.IDE.ResultList.Actions;
using JetBrains.PsiFeatures.UIInteractive.Core.QuickDoc;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.NuPeek.Handlers;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration;
using JetBrains.ReSharper.ExternalSources.Generation.ToolWindow;
using JetBrains.ReSharper.ExternalSources.ILViewer.Actions;
using JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Actions;
using JetBrains.ReSharper.ExternalSources.Resources.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct;
using JetBrains.ReSharper.Feature.Services.StackTraces;
using JetBrains.ReSharper.Features.Environment.CopyFqn;
using JetBrains.ReSharper.Features.Inspections;
using JetBrains.ReSharper.Features.Inspections.Actions;
using JetBrains.ReSharper.Features.Inspections.CodeStructure;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions;
using JetBrains.ReSharper.Features.Inspections.ReferencesHierarchy;
using JetBrains.ReSharper.Features.Navigation.Core.NextPreviousMember;
using JetBrains.ReSharper.Features.Navigation.Features.ExposingApies;
using JetBrains.ReSharper.Features.Navigation.Features.FindDeclarations;
using JetBrains.ReSharper.Features.Navigation.Features.FindHierarchy;
using JetBrains.ReSharper.Features.Navigation.Features.FindResultsBrowser;
using JetBrains.ReSharper.Features.Navigation.Features.GoToDeclaration;
using JetBrains.ReSharper.Features.Navigation.Features.GoToImplementation;
using JetBrains.ReSharper.Features.Navigation.Features.HighlightUsages;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.ExtensionMethods;
using JetBrains.ReSharper.Features.Navigation.Features.ShowUsages;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.AssemblyExplorer.Actions;
using JetBrains.DotPeek.Pdb;
using JetBrains.Standalone.TextControl.TextControl.Actions;
using JetBrains.TextControl.Actions;
using JetBrains.UI.ActionSystem.Actions;
using JetBrains.DotPeek.ProcessExplorer;
using JetBrains.UI.StdApplicationUI;
using JetBrains.UI.Updates;

namespace JetBrains.DotPeek.Actions
{
  /// <summary>
  /// The constructor parameter order fixes the top-level menu order, File through Help.
  /// </summary>
  public class DotPeekMainMenuActionGroup : IAction
  {
    /// <summary>
    /// Exactly seven parameters, one per top-level group, with no Separator between them. A new
    /// top-level menu needs its own IAction group class and a parameter at the intended position.
    /// </summary>
    public DotPeekMainMenuActionGroup(
      DotPeekFileActionGroup dotPeekFileActionGroup,
      DotPeekViewActionGroup dotPeekViewActionGroup,
      DotPeekNavigateActionGroup dotPeekNavigateActionGroup,
      DotPeekInspectActionGroup dotPeekInspectActionGroup,
      DotPeekToolsActionGroup dotPeekToolsActionGroup,
      DotPeekWindowsActionGroup dotPeekWindowsActionGroup,
      DotPeekHelpActionGroup dotPeekHelpActionGroup) {}
  }
      
  /// <summary>
  /// Each group's constructor lists its menu items in display order; Separator parameters place
  /// dividers, so reordering parameters reorders the menu.
  /// </summary>
  public class DotPeekFileActionGroup : IAction
  {
    /// <summary>
    /// Thirteen items split by five separators give six blocks: add items and folder; open-from and
    /// NuGet config; assembly list open, save and clear; compare, export to project and PDB
    /// generation; print and preview; exit. The separator names skip sep2, but only the type and
    /// position of each parameter are visible in the list, so the gap changes nothing in the order.
    /// </summary>
    public DotPeekFileActionGroup(
      AssemblyExplorerAddItemsActionHandler assemblyExplorerAddItemsActionHandler,
      AssemblyExplorerAddFolderActionHandler assemblyExplorerAddFolderActionHandler, Separator sep1,
      AssemblyExplorerActionBarOpenFromActionGroup assemblyExplorerActionBarOpenFromActionGroup,
      OpenNugetPackagesConfigActionHandler openNugetPackagesConfigActionHandler, Separator sep3,
      OpenAssemblyListActionHandler openAssemblyListActionHandler,
      SaveAssemblyListActionHandler saveAssemblyListActionHandler,
      ClearWorkspaceActionHandler clearWorkspaceActionHandler, Separator sep4,
      AssemblyDiffExplorerCompareActionHandler assemblyDiffExplorerCompareActionHandler,
      AssemblyExplorerExportToProjectActionHandler assemblyExplorerExportToProjectActionHandler,
      GeneratePdbActionHandler generatePdbActionHandler, Separator sep5,
      TextControlPrintActionHandler textControlPrintAction,
      TextControlPrintPreviewActionHandler textControlPrintPreviewAction, Separator sep6,
      ApplicationExitActionHandler applicationExitActionHandler) {}
  }

  /// <summary>
  /// Five separators split the View items into six blocks: copy and copy FQN; select all; the four
  /// find and go-to-line items; outlining and text options; parameter info and quick doc; extend
  /// and shrink selection. The parameter info slot takes a group type rather than a single action,
  /// so what appears there depends on that group's own contents.
  /// </summary>
  public class DotPeekViewActionGroup : IAction
  {
    /// <summary>
    /// The parameter info slot is a placeholder group that another group fills only when its zone
    /// is present.
    /// </summary>
    public DotPeekViewActionGroup(
      TextControl_Copy copyActionHandler, CopyFqnAction copyFqnActionHandler, Separator sep,
      TextControl_SelectAll selectAllActionHandler, Separator sep1, QuickFindActionHandler textControlFindAction,
      TextControlFindNextAction textControlFindNextAction, TextControlFindPreviousAction textControlFindPreviousAction,
      GotoLineActionHandler textControlGotoLineAction, Separator sep2,
      OutliningActionGroup textControlOutliningActionGroup,
      TextControlOptionsActionGroup textControlOptionsActionGroup, Separator sep3,
      DotPeekViewParameterInfoPlaceholderActionGroup parameterInfoAction,
      ShowQuickDocAction showQuickDocAction, Separator sep4,
      ExtendSelectionAction extendSelectionAction,
      ShrinkSelectionAction shrinkSelectionAction) {}
  }

  /// <summary>
  /// Seven separators make eight blocks, running from usage search, through the Goto family,
  /// declaration and hierarchy jumps, member stepping, navigate-from-here and locate, recent files
  /// and bookmarks, back and forward, to result list stepping. The parameter
  /// gotoAssemblyActionHandler has the type GotoFileAction. When changing that entry, go by the
  /// type rather than the name.
  /// </summary>
  public class DotPeekNavigateActionGroup : IAction
  {
    /// <summary>
    /// Back and forward navigation use the same actions as the toolbar, so both stay in step.
    /// </summary>
    public DotPeekNavigateActionGroup(
      FindUsagesContextualGroup findUsagesContext, HighlightUsagesAction highlightUsagesAction,
      Separator sep, GotoTypeAction gotoTypeAction,
      GotoFileAction gotoAssemblyActionHandler,
      GotoSymbolAction gotoSymbolAction,
      GotoFileMemberAction gotoFileMemberAction,
      GotoStringAction gotoStringAction,
      GotoMetadataTokenAction gotoMetadataTokenAction,
      GotoActionAction gotoActionAction, Separator sep1,
      ShowUsagesAction showUsagesAction,
      GotoDeclarationAction gotoDeclarationAction,
      GotoImplementationsAction gotoImplementationsAction, GotoBaseAction gotoBaseAction,
      GotoInheritorsAction gotoInheritorsAction,
      GotoTypeDeclarationAction gotoTypeDeclarationAction,
      ExtensionMethodsNavigationAction extensionMethodsNavigationAction,
      ExposingApiesNavigationAction exposingApiesNavigationAction, Separator sep2,
      GotoNextMemberAction gotoNextMemberAction,
      GotoPrevMemberAction gotoPrevMemberAction,
      GotoContainingDeclarationAction gotoContainingDeclarationAction, Separator sep3,
      NavigateFromHereAction navigateFromHereAction,
      LocateInSolutionOrAssemblyExplorerAction locateInAssemblyExplorerAction, Separator sep4,
      GotoRecentFilesAction gotoRecentFilesAction,
      BookmarksMenu bookmarksMenu, Separator sep5, DotPeekNavigateBackwardAction dotPeekNavigateBackwardAction,
      DotPeekNavigateForwardAction dotPeekNavigateForwardAction, Separator sep6,
      ResultList_GoToPrevLocationAction resultListGoToPrevLocationAction,
      ResultList_GoToNextLocationAction resultListGoToNextLocationAction) {}
  }

  /// <summary>
  /// The only group here with no Separator parameters, so its three entries appear as one unbroken
  /// block.
  /// </summary>
  public class DotPeekInspectActionGroup : IAction
  {
    /// <summary>
    /// Type hierarchy, then references hierarchy, then the embedded architecture group. Because the
    /// last entry is itself a group, its own contents decide how many items finally show under it.
    /// </summary>
    public DotPeekInspectActionGroup(
      BrowseTypeHierarchyAction browseTypeHierarchyAction,
      BrowseReferencesHierarchyAction browseReferencesHierarchyAction,
      EmbeddedArchitectureActionGroup embeddedArchitectureActionGroup) {}
  }

  public class DotPeekToolsActionGroup : IAction
  {
    /// <summary>
    /// Symbol server switching appears both here and on the toolbar.
    /// </summary>
    public DotPeekToolsActionGroup(
      ShowProcessExplorerActionHandler showProcessExplorerActionHandler,
      ExploreStackTraceAction exploreStackTraceAction,
      SwitchSymbolServerActionHandler startStopSymbolServerActionHandler, Separator sep1,
      ShowPdbContentActionHandler showPdbContentAction,
      DecompileResourcesActionHandler decompileResources, Separator sep2,
      ShowDotPeekOptionsAction showOptions) {}
  }

  /// <summary>
  /// Lists the tool windows in three runs: assembly explorer, diff explorer, process explorer and
  /// properties; find results, hierarchy, code structure and IL viewer; then the PDB navigation log
  /// and generation window. The parameter list ends with a Separator after the last window item.
  /// Keep that in mind when appending new entries, because anything added after it lands below the
  /// divider.
  /// </summary>
  public class DotPeekWindowsActionGroup : IAction
  {
    /// <summary>
    /// Process explorer is reachable from both Tools and Windows.
    /// </summary>
    public DotPeekWindowsActionGroup(
      ShowAssemblyExplorerActionHandler showAssemblyExplorerActionHandler,
      ShowAssemblyDiffExplorerActionHandler showAssemblyDiffExplorerActionHandler,
      ShowProcessExplorerActionHandler showProcessExplorerActionHandler,
      ShowPropertiesWindowAction showPropertiesWindowAction, Separator sep,
      ShowFindResultsAction showFindResultsAction,
      ShowHierarchyWindowActionHandler showHierarchyWindowActionHandler,
      ShowCodeStructureAction showCodeStructureAction,
      ShowIlViewerWindowActionHandler showIlViewerWindowActionHandler, Separator sep1,
      ShowPdbNavigationLogAction showPdbNavigationLogAction,
      ShowGenerationWindowActionHandler showGenerationWindowActionHandler,
      Separator sep2) {}
  }

  /// <summary>
  /// Three separators make four blocks: help, keymap and product page; feedback on its own;
  /// license, data sharing, notifications and update check; then about.
  /// </summary>
  public class DotPeekHelpActionGroup : IAction
  {
    /// <summary>
    /// Items appear top to bottom as listed, with About kept last after the final separator.
    /// </summary>
    public DotPeekHelpActionGroup(
      ShowHelpAction showHelpAction, DotPeekHelpKeymapAction dotPeekHelpKeymapAction,
      ProductPageAction productPageAction, Separator sep1,
      SubmitFeedbackAction submitFeedbackAction, Separator sep2,
      ShowEnterLicenseAction showLicenseAction, ShowDataSharingOptionsAction showDataSharingOptionsAction,
      ShowUserNotificationsAction showUserNotifications, CheckUpdatesManuallyAction checkForUpdates, Separator sep3,
      DotPeekHelpAboutAction dotPeekHelpAboutAction) {}
  }
}
