/*
 * Declares an internal diagnostics menu group that its interface places before the help group in
 * the main menu. The constructor body is empty: the group's content is expressed only through the
 * injected action and group parameters, which cover settings views, update and usage-statistics
 * actions, debug monitors, dumps, PDB tools and framework assemblies.
 */
using JetBrains.Application.Diagnostics;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Options;
using JetBrains.DotPeek.Hacks;
using JetBrains.DotPeek.PeekFx;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.Platform.UIInteractive.Text.TextControl.Diagnostics.TextControlDebugMonitor;
using JetBrains.ReSharper.ExternalSources.Pdb.Internal.Actions;
using JetBrains.UI.ActionSystem.Actions.Internal;
using JetBrains.UI.Settings.Browser.Actions;
using JetBrains.UI.Theming;
using JetBrains.UI.Updates.Internal;
using JetBrains.UsageStatistics.Actions.DumpStatisticsSchemaAction;

namespace JetBrains.DotPeek.Actions.Internal
{
  public class DotPeekInternalActionGroup : IAction, IInsertBefore<DotPeekMainMenuActionGroup, DotPeekHelpActionGroup>
  {
    /// <summary>
    /// Each Separator parameter sits between blocks of related actions in the list, and nothing is
    /// stored, since the constructor only receives the instances.
    /// </summary>
    public DotPeekInternalActionGroup(OpenSolutionActionHandler openSolutionActionHandler, 
      ShowSettingsLayersDialogAction showSettingsLayersDialogAction, 
      SettingsStoreViewAction settingsStoreViewAction, UpdatesInternalMenuGroup updates, 
      FusIntoInternalActionsMenu fus, ResetSymbolServerFirstStartSettingAction resetSymbolServerFirstStartSettingAction, 
      Separator sep2, FocusMonitorAction focusMonitorAction, TextControlDebugMonitor_ShowAction showActionHandler, 
      ShowAccentColorsAction showAccentColorsAction, DumpDotPeekActionsAndShortcutsActionHandler dumpDotPeekActionsAndShortcutsAction, 
      ThrowExceptionAction throwExceptionActionHandler, OpenManyTabsAction openManyTabsAction, Separator sep3, 
      ShowExternalSourcesSupportInformationAction showExternalSourcesSupportInformationAction, 
      ShowAllLoadedAssembliesAction showAllLoadedAssembliesAction, DumpComponentContainersStatisticsAction dumpComponentContainersStatisticsAction, 
      DumpStartupTasksToJsonAction dumpStartupTasksToJsonAction, Separator sep4, PatchPdbSignatureAndAgeActionHandler patchPdbSignatureAndAgeActionHandler, 
      AddSourceLinkToPortablePdbActionHandler addSourceLinkToPortablePdbAction, Separator sep5, OpenFrameworkAssembliesActionGroup openFrameworkAssembliesActionGroup)
    {
    }
  }
}
