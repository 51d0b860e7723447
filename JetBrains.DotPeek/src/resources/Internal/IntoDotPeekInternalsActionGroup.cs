/*
 * Places a separated action group first in the submenu declared by DotPeekInternalsActionGroup,
 * through IInsertFirst. Its constructor takes the internal actions in a fixed order, with four
 * separators dividing them into five runs. The first run covers the solution and the extension
 * manager. The second covers update, tab, exception and thread tests and the symbol server reset.
 * The third covers the action and settings dumps and dialogs. The fourth covers the text control,
 * focus, icon, colour and PSI diagnostics. The last covers external sources information, loaded
 * assemblies and the generation log. The constructor body is empty.
 */
using JetBrains.DotPeek.Actions;
using JetBrains.DotPeek.Hacks;
using JetBrains.DotPeek.ReSharper;
using JetBrains.DotPeek.resources;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.ReSharper.ExternalSources.Generation.ToolWindow;
using JetBrains.ReSharper.Feature.Services.Actions;
using JetBrains.ReSharper.Features.Internal.PsiBrowser;
using JetBrains.TextControl.Diagnostics.TextControlDebugMonitor;
using JetBrains.UI.ActionsRevised;
using JetBrains.UI.Diagnostics.FocusMonitor;
using JetBrains.UI.ExtensionManager;
using JetBrains.UI.Options;
using JetBrains.UI.Settings;
using JetBrains.UI.Theming;
using JetBrains.UI.ThemedIconsToolWindow;
using JetBrains.UI.Updates.Actions;

namespace JetBrains.DotPeek.resources.Internal
{
  [ActionGroup(ActionGroupInsertStyles.Separated)]
  public class IntoDotPeekInternalsActionGroup : IAction,
    IInsertFirst<DotPeekInternalsActionGroup>
  {
    public IntoDotPeekInternalsActionGroup(OpenSolutionActionHandler openSolutionActionHandler, ExtensionManagerAction extensionManagerAction, Separator sep, TestUpdatesXsltActionHandler testUpdatesXsltActionHandler, OpenManyTabsAction openManyTabsAction, ThrowExceptionAction throwExceptionActionHandler, CreateThreadWindowActionHandler createThreadWindowActionHandler, CreateThreadWinformsActionHandler createThreadWinformsActionHandler, ResetSymbolServerFirstStartSettingActionHandler resetSymbolServerFirstStartSettingActionHandler, Separator sep1, DumpDotPeekActionsAndShortcutsActionHandler dumpDotPeekActionsAndShortcutsActionHandler, SettingsStoreViewAction settingsStoreViewAction, ShowSettingsLayersDialogAction showSettingsLayersDialogAction, Separator sep2, TextControlDebugMonitor_ShowAction showActionHandler, FocusMonitorAction focusMonitorAction, ShowThemedIconsToolWindowAction showThemedIconsToolWindowAction, ShowAccentColorsAction showAccentColorsAction, ShowPsiBrowserAction showPsiBrowserAction, Separator sep3, ShowExternalSourcesSupportInformationActionHandler showExternalSourcesSupportInformationActionHandler, ShowAllLoadedAssembliesActionHandler showAllLoadedAssembliesActionHandler, ClearGenerationLogActionHandler clearGenerationLogActionHandler)
    {
    }
  }
}
