/*
 * Declares the Navigate, Inspect, Tools, Windows and Help submenus of the main menu as action
 * groups. Each group is a class marked with ActionGroup in Submenu style, and its constructor
 * parameter list names the actions and nested groups it holds, in order. Separator parameters mark
 * the breaks between clusters of related entries. The constructor bodies are empty, so the
 * signatures themselves carry the menu layout. Other groups are placed relative to these; the
 * Internal menu, for one, is inserted before the Help group.
 */
using JetBrains.Application.Notifications;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionSystem.Actions;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.About;
using JetBrains.DotPeek.Actions;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.IDE.ResultList.Actions;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.ExternalSources.Generation.ToolWindow;
using JetBrains.ReSharper.ExternalSources.ILViewer.Actions;
using JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Actions;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.ReSharper.Feature.Services.StackTraces;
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
using JetBrains.ReSharper.Features.Navigation.Features.GoToUsages;
using JetBrains.ReSharper.Features.Navigation.Features.HighlightUsages;
using JetBrains.ReSharper.Features.Navigation.Features.LocateIn;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.ExtensionMethods;
using JetBrains.UI.ActionSystem.Actions;
using JetBrains.UI.SrcView.ProcessExplorer;
using JetBrains.UI.StdApplicationUI;
using JetBrains.UI.Updates;

namespace JetBrains.DotPeek.resources
{
  /// <summary>
  /// The ampersand in the text makes the letter after it the submenu's access key, here N; the
  /// other groups follow the same convention.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&Navigate")]
  public class DotPeekNavigateActionGroup : IAction {
    /// <summary>
    /// Entries run from find and highlight usages, through the Goto searches (type, file, symbol,
    /// file member, string, metadata token, action), jumps to usages, declarations,
    /// implementations, base, inheritors and type declaration, extension methods and exposing APIs,
    /// member stepping, navigate-from-here and locate, recent files and bookmarks, back and forward
    /// history, and finally result-list stepping. Each Separator parameter splits two of these
    /// clusters, and the separators need distinct names (sep through sep6) because C# does not
    /// allow duplicate parameter names. Reordering the parameters reorders the menu.
    /// </summary>
    public DotPeekNavigateActionGroup(
      FindUsagesContextualGroup findUsagesContext
      ,HighlightUsagesAction highlightUsagesAction,
      Separator sep
      ,GotoTypeAction gotoTypeAction,
      GotoFileAction gotoAssemblyActionHandler,
      GotoSymbolAction gotoSymbolAction,
      GotoFileMemberAction gotoFileMemberAction,
      GotoStringAction gotoStringAction,
      GotoMetadataTokenAction gotoMetadataTokenAction,
      GotoActionAction gotoActionAction,
      Separator sep1,
      GotoUsageAction 
      gotoUsageAction,
      GotoDeclarationAction gotoDeclarationAction,
      GotoImplementationsAction gotoImplementationsAction,
      GotoBaseAction gotoBaseAction,
      GotoInheritorsAction gotoInheritorsAction,
      GotoTypeDeclarationAction gotoTypeDeclarationAction,
      ExtensionMethodsNavigationAction extensionMethodsNavigationAction,
      ExposingApiesNavigationAction exposingApiesNavigationAction,
      Separator sep2,
      GotoNextMemberAction gotoNextMemberAction,
      GotoPrevMemberAction gotoPrevMemberAction, GotoContainingDeclarationAction gotoContainingDeclarationAction,
      Separator sep3
      ,
      NavigateFromHereAction navigateFromHereAction
      ,LocateInSolutionOrAssemblyExplorerAction locateInAssemblyExplorerAction,
      Separator sep4
      ,GotoRecentFilesAction 
      gotoRecentFilesAction,
      BookmarksMenu bookmarksMenu,
      Separator sep5
      ,DotPeekNavigateBackwardAction dotPeekNavigateBackwardAction
      ,DotPeekNavigateForwardAction dotPeekNavigateForwardAction,
      Separator sep6
      ,ResultList_GoToPrevLocationAction resultListGoToPrevLocationAction
      ,ResultList_GoToNextLocationAction resultListGoToNextLocationAction
    )
    {
    }
  }

  /// <summary>
  /// Groups type hierarchy and references hierarchy browsing with the embedded architecture
  /// sub-group; with no Separator parameter, the three entries sit together as one block.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&Inspect")]
  public class DotPeekInspectActionGroup : IAction
  {
    public DotPeekInspectActionGroup(
      BrowseTypeHierarchyAction browseTypeHierarchyAction,
      BrowseReferencesHierarchyAction browseReferencesHierarchyAction,
      EmbeddedArchitectureActionGroup embeddedArchitectureActionGroup
    )
    {
    }
  }
  
  /// <summary>
  /// Stack trace exploration, PDB content and the symbol server toggle form one block, and the
  /// Separator sets the options entry apart at the end.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&Tools")]
  public class DotPeekToolsActionGroup : IAction
  {
    public DotPeekToolsActionGroup(
      ExploreStackTraceAction exploreStackTraceAction,
      ShowPdbContentActionHandler showPdbContentAction,
      SwitchSymbolServerActionHandler startStopSymbolServerActionHandler,
      Separator sep,
      ShowDotPeekOptionsAction showOptions
    )
    {
    }
  }

  /// <summary>
  /// Tool window entries come in three blocks: explorers and properties, then find results,
  /// hierarchy and code structure, then navigation log, generation and IL viewer windows.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&Windows")]
  public class DotPeekWindowsActionGroup : IAction
  {
    public DotPeekWindowsActionGroup(
      ShowAssemblyExplorerActionHandler showAssemblyExplorerActionHandler,
      ShowProcessExplorerActionHandler showProcessExplorerActionHandler,
      ShowPropertiesWindowAction showPropertiesWindowAction,
      Separator sep,
      ShowFindResultsAction showFindResultsAction,
      ShowHierarchyWindowActionHandler showHierarchyWindowActionHandler,
      ShowCodeStructureAction showCodeStructureAction,
      Separator sep1,
      ShowNavigationLogActionHandler showNavigationLogActionHandler,
      ShowGenerationWindowActionHandler showGenerationWindowActionHandler,
      ShowIlViewerWindowActionHandler showIlViewerWindowActionHandler,
      Separator sep2
    )
    {
    }
  }

  /// <summary>
  /// The blocks here are help, keymap and product page, then feedback, then license, data sharing,
  /// notifications and update check, with About placed last after the final separator.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&Help")]
  public class DotPeekHelpActionGroup : IAction
  {
    public DotPeekHelpActionGroup(
      ShowHelpAction showHelpAction,
      DotPeekKeymapActionHandler dotPeekKeymapActionHandler,
      ProductPageAction productPageAction, Separator sep1,
      SubmitFeedbackAction submitFeedbackAction, Separator sep2,
      ShowEnterLicenseAction showLicenseAction,
      ShowDataSharingOptionsAction showDataSharingOptionsAction,
      ShowUserNotificationsAction showUserNotifications,
      CheckUpdatesManuallyAction checkForUpdates, Separator sep3,
      DotPeekAboutAction dotPeekAboutAction
    )
    {
    }
  }
}
