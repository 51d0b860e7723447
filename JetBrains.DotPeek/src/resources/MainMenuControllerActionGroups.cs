/*
 * Builds the application's main menu from action groups whose constructor parameters name their
 * items in display order. MainMenuActionGroup lists the top-level submenus. Each submenu group
 * carries its caption, with & marking the access key, and gets separators added around it, while
 * its Separator parameters split it internally. Parameter info reaches the View menu only through
 * a placeholder group that a zone-gated inserter fills. This way the View group never refers to
 * ParameterInfoAction directly, and the placeholder stays empty when that zone is not active.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Actions;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Feature.Services.ParameterInfo;
using JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct;
using JetBrains.ReSharper.Feature.Services.StackTraces;
using JetBrains.ReSharper.Features.Inspections.Actions;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions;
using JetBrains.ReSharper.Features.Inspections.ReferencesHierarchy;
using JetBrains.ReSharper.Features.Navigation.Core.NextPreviousMember;
using JetBrains.ReSharper.Features.Navigation.Features.ExposingApies;
using JetBrains.ReSharper.Features.Navigation.Features.FindDeclarations;
using JetBrains.ReSharper.Features.Navigation.Features.FindHierarchy;
using JetBrains.ReSharper.Features.Navigation.Features.GoToDeclaration;
using JetBrains.ReSharper.Features.Navigation.Features.GoToImplementation;
using JetBrains.ReSharper.Features.Navigation.Features.GoToUsages;
using JetBrains.ReSharper.Features.Navigation.Features.HighlightUsages;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.ExtensionMethods;

namespace JetBrains.DotPeek.resources
{	[ActionGroup("DotPeek.MainMenu", ActionGroupInsertStyles.AddNothing)]
	public class MainMenuActionGroup : IAction
	{
		/// <summary>
		/// The parameter order is the left-to-right order of the top-level menus: File, View,
		/// Navigate, Inspect, Tools, Windows, Help. AddNothing on this root group adds no
		/// separators between them.
		/// </summary>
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

  [ActionGroup(ActionGroupInsertStyles.AddSeparatorsAroundGroup, Text = "&File")]
  public class DotPeekFileActionGroup : IAction
  {
    /// <summary>
    /// Items run in this order: add files and folders, open-from sources and a NuGet packages
    /// config, open/save assembly list and clear workspace, export to project and PDB generation,
    /// print and print preview, and Exit last. The separator names skip sep2; only their positions
    /// matter.
    /// </summary>
    public DotPeekFileActionGroup(
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions.AssemblyExplorerAddItemsActionHandler assemblyExplorerAddItemsActionHandler,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions.AssemblyExplorerAddFolderActionHandler assemblyExplorerAddFolderActionHandler,
      Separator sep1,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu.AssemblyExplorerActionBarOpenFromActionGroup assemblyExplorerActionBarOpenFromActionGroup,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.NuPeek.Handlers.OpenNugetPackagesConfigActionHandler openNugetPackagesConfigActionHandler,

      Separator sep3,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions.OpenAssemblyListActionHandler openAssemblyListActionHandler,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions.SaveAssemblyListActionHandler saveAssemblyListActionHandler,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions.ClearWorkspaceActionHandler clearWorkspaceActionHandler,

      Separator sep4,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel.Export.AssemblyExplorerExportToProjectActionHandler assemblyExplorerExportToProjectActionHandler,
      JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration.GeneratePdbActionHandler generatePdbActionHandler,
      
      Separator sep5 ,
      JetBrains.Standalone.TextControl.TextControl.Actions.TextControlPrintActionHandler textControlPrintActionHandler,
      JetBrains.Standalone.TextControl.TextControl.Actions.TextControlPrintPreviewActionHandler textControlPrintPreviewActionHandler,
      
      Separator sep6,
      JetBrains.DotPeek.Actions.ApplicationExitActionHandler applicationExitActionHandler)
    {
    }
  }

  /// <summary>
  /// Has no constructor parameters, so it holds no items of its own. With AddNothing it also adds
  /// no separators, so it shows nothing until another group inserts into it.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.AddNothing)]
  public class DotPeekViewParameterInfoPlaceholderActionGroup : IAction
  {
  }

  /// <summary>
  /// ZoneMarker with IRequire&lt;IParameterInfoZone&gt; loads this class only when the parameter
  /// info zone is active. IInsertLast then appends its item into the placeholder group.
  /// </summary>
  namespace ParameterInfoZoned
  {
  [ZoneMarker]
  [ActionGroup(ActionGroupInsertStyles.AddNothing)]
  public class DotPeekViewParameterInfoZonedInserterActionGroup : IAction,
    IInsertLast<DotPeekViewParameterInfoPlaceholderActionGroup>, IRequire<IParameterInfoZone>
  {
    /// <summary>
    /// The parameter alone declares ParameterInfoAction as the group's single item; the body needs
    /// nothing.
    /// </summary>
    public DotPeekViewParameterInfoZonedInserterActionGroup(ParameterInfoAction action) { }
  }
  }

  [ActionGroup(ActionGroupInsertStyles.AddSeparatorsAroundGroup, Text = "&View")]
  public class DotPeekViewActionGroup : IAction
  {
	  /// <summary>
	  /// Order: copy, select all, quick find and go to line, outlining and text-control options,
	  /// then the parameter-info placeholder and quick documentation, and finally extend and shrink
	  /// selection. Each Separator parameter marks one divider between these blocks.
	  /// </summary>
	  public DotPeekViewActionGroup(
		  JetBrains.TextControl.Actions.TextControl_Copy copyActionHandler, Separator sep,
		  JetBrains.TextControl.Actions.TextControl_SelectAll selectAllActionHandler, Separator sep1,
		  JetBrains.Standalone.TextControl.TextControl.Actions.QuickFindActionHandler quickFindActionHandler,
		  JetBrains.Standalone.TextControl.TextControl.Actions.GotoLineActionHandler gotoLineActionHandler, Separator sep2,
		  JetBrains.Standalone.TextControl.TextControl.Actions.OutliningActionGroup outliningActionGroup,
		  JetBrains.Standalone.TextControl.TextControl.Actions.TextControlOptionsActionGroup textControlOptionsActionGroup,
		  Separator sep3,
		  DotPeekViewParameterInfoPlaceholderActionGroup parameterInfoAction,
		  JetBrains.PsiFeatures.UIInteractive.Core.QuickDoc.ShowQuickDocAction showQuickDocAction,
		  Separator sep4,
		  ExtendSelectionAction extendSelectionAction,
		  ShrinkSelectionAction shrinkSelectionAction
	  )
	  {
	  }
  }

  [ActionGroup(ActionGroupInsertStyles.AddSeparatorsAroundGroup, Text = "&Navigate")]
  public class DotPeekNavigateActionGroup : IAction
  {
	  /// <summary>
	  /// Blocks, split by separators: find and highlight usages; the Goto search actions; usage,
	  /// declaration, implementation, base, inheritor, type-declaration, extension-method and
	  /// exposing-API navigation; next, previous and containing member; navigate-from-here and
	  /// locate; recent files and bookmarks; back and forward; result-list previous and next. The
	  /// back and forward actions are also listed in ToolbarActionGroup.
	  /// </summary>
	  public
		  DotPeekNavigateActionGroup(
			  FindUsagesContextualGroup findUsagesContext,
			  HighlightUsagesAction highlightUsagesAction, Separator sep,
			  GotoTypeAction gotoTypeAction,
			  GotoFileAction gotoAssemblyActionHandler,
			  GotoSymbolAction gotoSymbolAction,
			  GotoFileMemberAction gotoFileMemberAction,
			  GotoStringAction gotoStringAction,
			  GotoMetadataTokenAction gotoMetadataTokenAction,
			  GotoActionAction gotoActionAction, Separator sep1,
			  GotoUsageAction gotoUsageAction,
			  GotoDeclarationAction gotoDeclarationAction,
			  GotoImplementationsAction gotoImplementationsAction,
			  GotoBaseAction gotoBaseAction,
			  GotoInheritorsAction gotoInheritorsAction,
			  GotoTypeDeclarationAction gotoTypeDeclarationAction,
			  ExtensionMethodsNavigationAction extensionMethodsNavigationAction,
			  ExposingApiesNavigationAction exposingApiesNavigationAction, Separator sep2,
			  GotoNextMemberAction gotoNextMemberAction, GotoPrevMemberAction gotoPrevMemberAction,
			  GotoContainingDeclarationAction gotoContainingDeclarationAction, Separator sep3,
			  NavigateFromHereAction navigateFromHereAction,
			  LocateInSolutionOrAssemblyExplorerAction locateInAssemblyExplorerAction, Separator sep4,
			  GotoRecentFilesAction gotoRecentFilesAction, BookmarksMenu bookmarksMenu, Separator sep5,
			  DotPeekNavigateBackwardAction dotPeekNavigateBackwardAction,
			  DotPeekNavigateForwardAction dotPeekNavigateForwardAction, Separator sep6,
			  JetBrains.IDE.ResultList.Actions.ResultList_GoToPrevLocationAction resultListGoToPrevLocationAction,
			  JetBrains.IDE.ResultList.Actions.ResultList_GoToNextLocationAction resultListGoToNextLocationAction
			  )
		  {
		  }
	  }

  [ActionGroup(ActionGroupInsertStyles.AddSeparatorsAroundGroup, Text = "&Inspect")]
  public class DotPeekInspectActionGroup : IAction
  {
    /// <summary>
    /// Lists no Separator parameters, so type hierarchy, references hierarchy and the embedded
    /// architecture group sit together with no dividers between them.
    /// </summary>
    public DotPeekInspectActionGroup(
			BrowseTypeHierarchyAction browseTypeHierarchyAction, 
			BrowseReferencesHierarchyAction browseReferencesHierarchyAction,
			EmbeddedArchitectureActionGroup embeddedArchitectureActionGroup
      )
    {
    }
  }

  [ActionGroup(ActionGroupInsertStyles.AddSeparatorsAroundGroup, Text = "&Tools")]
  public class DotPeekToolsActionGroup : IAction
  {
    /// <summary>
    /// Stack trace exploration, PDB content and the symbol server switch come first. A single
    /// separator then sets the options action apart as the last item.
    /// </summary>
    public DotPeekToolsActionGroup(
      ExploreStackTraceAction exploreStackTraceAction,
      JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Actions.ShowPdbContentActionHandler showPdbContentAction,
	  JetBrains.DotPeek.Actions.SwitchSymbolServerActionHandler startStopSymbolServerActionHandler,
      Separator sep,
      ShowDotPeekOptionsAction showOptions)
    {
    }
  }

}
