/*
 * Defines the Internal main-menu submenu, which gathers diagnostic and developer tools, and ties
 * everything in this namespace to the internal visibility zone. The submenu is placed before the
 * Help group declared with the other main-menu groups. Its contents include opening many tabs,
 * test threads, resetting the symbol server first-start setting, dumping actions and shortcuts,
 * settings views, focus and text control monitors, themed icons and accent colors, a deliberate
 * exception, external sources and loaded-assembly listings, PDB signature patching and framework
 * assembly opening.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.Diagnostics;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Icons.ThemedIconsToolWindow;
using JetBrains.Application.UI.Options;
using JetBrains.DotPeek.Actions;
using JetBrains.DotPeek.Hacks;
using JetBrains.DotPeek.PeekFx;
using JetBrains.DotPeek.ReSharper;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.Platform.UIInteractive.Text.TextControl.Diagnostics.TextControlDebugMonitor;
using JetBrains.ReSharper.ExternalSources.Pdb.Internal.Actions;
using JetBrains.UI.ActionSystem.Actions.Internal;
using JetBrains.UI.Settings;
using JetBrains.UI.Theming;
using JetBrains.UI.Updates.Internal;

namespace JetBrains.DotPeek.resources.Internal
{
  /// <summary>
  /// IInsertBefore puts this submenu into MainMenuActionGroup just ahead of DotPeekHelpActionGroup,
  /// so it sits next to Help rather than after it.
  /// </summary>
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "Int&ernal")]
  public class DotPeekInternalActionGroup : IAction, IInsertBefore<MainMenuActionGroup, DotPeekHelpActionGroup>
  {
    public DotPeekInternalActionGroup(OpenSolutionActionHandler openSolutionActionHandler,
      OpenManyTabsAction openManyTabsAction,
      CreateThreadWindowActionHandler createThreadWindowActionHandler,
      CreateThreadWinformsActionHandler createThreadWinformsActionHandler,
      ResetSymbolServerFirstStartSettingActionHandler resetSymbolServerFirstStartSettingActionHandler, Separator sep1,
      DumpDotPeekActionsAndShortcutsActionHandler dumpDotPeekActionsAndShortcutsActionHandler
      ,SettingsStoreViewAction settingsStoreViewAction
      ,ShowSettingsLayersDialogAction showSettingsLayersDialogAction
      ,UpdatesInternalMenuGroup updates
      ,Separator sep2
      ,TextControlDebugMonitor_ShowAction showActionHandler
      ,FocusMonitorAction focusMonitorAction
      ,ShowThemedIconsViewerToolWindowAction showThemedIconsToolWindowAction
      ,ShowAccentColorsAction showAccentColorsAction
      ,ThrowExceptionAction throwExceptionActionHandler, Separator sep3
      ,ShowExternalSourcesSupportInformationActionHandler showExternalSourcesSupportInformationActionHandler
      ,ShowAllLoadedAssembliesActionHandler showAllLoadedAssembliesActionHandler,Separator sep4
      ,PatchPdbSignatureAndAgeActionHandler patchPdbSignatureAndAgeActionHandler, Separator sep5
      ,OpenFrameworkAssembliesActionGroup openFrameworkAssembliesActionGroup
    )
    {
    }
  }

  /// <summary>
  /// Requiring IInternalVisibilityZone makes the components in this namespace, including the
  /// Internal submenu, take part only when that zone is active.
  /// </summary>
  [ZoneMarker]
  public class ZoneMarker : IRequire<IInternalVisibilityZone>
  {
  }
}
