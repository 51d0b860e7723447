/*
 * Builds the main window content of a standalone application when the shell starts. It lays out a
 * grid of four rows: a main menu and a toolbar driven by the single application trait's action
 * IDs, the dock site, and the status bar. The window position and state are bound to layout
 * settings. Showing the window is deferred to idle time, which also closes the splash screen and
 * brings the window forward. Everything attaches to the component lifetime, whose end clears the
 * content and hides the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;
using JetBrains.Standalone.Shell.StdApplicationUI.StatusBar;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.UI.Application.Env;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.Controls;
using JetBrains.UI.PopupMenu;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.Settings;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.UI.StdApplicationUI;
using JetBrains.UI.Theming;
using JetBrains.UI.Wpf;
using JetBrains.Threading;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Interop.NativeHook;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow
{
	[ShellComponent(Requirement = InstantiationRequirement.Instant)]
	public class FillTabWellMainWindow
    {
		public FillTabWellMainWindow(Lifetime lifetime,
			ITabWellMainWindow mainwin,
			IThreading threading,
			IActionBarManager barman,
			IStatusBar statusbar,
			MainWindowPopupWindowContext mainWindowPopupWindowContext,
			JetPopupMenus jetPopupMenus,
			IWindowsHookManager windowsHookManager,
			IActiProDockSiteProvider dockSiteProvider,
			ILayoutSettingsManager layoutSettingsManager,
			[Optional] SplashScreenHwnd splashScreenHwnd,
			IPlatformResourceDictionary platformResourceDictionary,
			ITheming environment,
			[NotNull] IEnumerable<IStandaloneApplicationTrait> applicationTraits,
			IApplicationHost applicationHost)
	    {
		    // Locks the main window property, because the content below is built for this one
		    // window only.
		    mainwin.MainWindow.EnsureReadonly(new StandardPreconditions.ReadonlyToken("The current FillTabWellMainWindow implementation assumes there is only one window."));
		    var window = mainwin.MainWindow.Value;
		    var traits = applicationTraits.ToList();
		    // Two or more traits are logged rather than thrown, and the code then continues with
		    // no trait.
		    if (traits.HasAtLeast(2))
		    {
		        Logger.LogException(new InvalidOperationException("There's more than one IStandaloneApplicationTrait. A UI application cannot currently have more than one."));
		    }
		    // A trait is used only when there is exactly one; with zero or several, the menu and
		    // toolbar IDs are null and both rows stay hidden.
		    IStandaloneApplicationTrait applicationTrait = traits.IsSingle() ? traits.Single() : null;
		    if (window == null) throw new InvalidOperationException("The main window of a standalone application must not be NULL.");
		    if (window.Content != null) throw new InvalidOperationException("There is expected to be no content in the WPF main window yet, as this " +
				"component solely provides the main window content in a standard standalone application.");
		    window.ResizeMode = ResizeMode.CanResizeWithGrip;
		    window.Resources = platformResourceDictionary.PlatformResources;
		    window.Name = applicationHost.HostProductInfo.ProductTechnicalName + "MainWindow";

		    var table = new Grid();

		    // Main menu bar: row 0
			var mainMenu = new ContentPresenter();
			// The ID property drives both the visibility (shown only when non-null) and the
			// content, an action menu control built for the current ID.
			var toActionMenu = new Property<string>(lifetime, "MenuActionID", (applicationTrait == null ? null : applicationTrait.MainMenuActionID), true);
			toActionMenu.CreateIsNotNull(lifetime).FlowIntoVisibility(lifetime, mainMenu);
			toActionMenu.Select<string, object>(lifetime, "ToActionMenu", actionid => actionid == null ? null : new ActionMenuAutomationFocusedControlScope(barman, actionid))
				.FlowInto(lifetime, mainMenu, ContentPresenter.ContentProperty);
			table.AddRowChild(null, mainMenu);

			// Toolbar: row 1
			var mainToolBar = new ContentPresenter();
			var toActionToolBar = new Property<string>(lifetime, "ToolbarActionID", (applicationTrait == null ? null : applicationTrait.MainToolbarActionID), true);
			toActionToolBar.CreateIsNotNull(lifetime).FlowIntoVisibility(lifetime, mainToolBar);
			toActionToolBar.Select<string, object>(lifetime, "ToActionBarData", actionid => actionid == null ? null : new ActionBarAutomationFocusedControlScope(barman, actionid))
				.FlowInto(lifetime, mainToolBar, ContentPresenter.ContentProperty);
			table.AddRowChild(null, mainToolBar);

			// The dock site created for this lifetime fills the star-sized row, taking the height
			// left over by the other rows.
			var mainControlContentPresenter = new ContentPresenter
			{
				Content = dockSiteProvider.CreateDockSite(lifetime).Value
			};
			// Main dock site: row 2
			table.AddRowChild("*", mainControlContentPresenter);
			// Exposes this presenter through the main window's ContentPresenter property for the
			// lifetime.
			mainwin.ContentPresenter.SetValue(lifetime, mainControlContentPresenter);

			// Keeps a live list of indicator views converted from the status bar's indicators; the
			// status bar view below is fed from it.
			var indicatorViews = new ListEvents<AvalonStatusBarShim.IndicatorView>(lifetime, "ASBS.IndicatorViews");
			AvalonStatusBarShim.ConvertIndicatorsIntoViewsLive(lifetime, statusbar.Indicators, indicatorViews, mainWindowPopupWindowContext, jetPopupMenus, windowsHookManager, environment);
			statusbar.IsVisible.Value = true;

			// Status bar: row 3
			table.AddRowChild(null, new StandaloneStatusBarView { DataContext = new StandaloneStatusBarAutomation(statusbar, indicatorViews, environment) });
			window.Content = table;
			// Clears the content when the lifetime ends, detaching the grid from the window.
			lifetime.AddAction(() => window.Content = null);

			// Settings
			var settingsLifetime = Lifetimes.Define(lifetime, "SettingsContextToSaveOnExit").Lifetime;
			// Binds the window to a property loaded from the saved main window position; changes
			// to that property are saved by GetWindowPositionProperty.
			OwnedDialogPosition.BindToSettings(lifetime, GetWindowPositionProperty(settingsLifetime, layoutSettingsManager), window, null);

			var viewState = DependencyPropertyWrapper.Create<WindowState>(lifetime, window, Window.WindowStateProperty, true);
			var loadedSettings = GetWindowStateProperty(settingsLifetime, layoutSettingsManager);
			// Links the window's WindowState and the settings-backed property in both directions,
			// so state changes are saved.
			PropertyBinding.CreateBidirectional(lifetime, loadedSettings, viewState);

			// Show the main window.
			DispatcherEx.BeginInvoke(window.Dispatcher, DispatcherPriority.ContextIdle, new Action(() =>
				{
					// The show is queued at ContextIdle priority; if the lifetime ended in the
					// meantime, the window is never shown.
					if (lifetime.IsTerminated) return;
					// Shows the window now and hides it when the lifetime ends.
					lifetime.AddBracket(window.Show, window.Hide);

					// The splash screen is destroyed only if its handle is still a live window.
					if (splashScreenHwnd != null && User32Dll.IsWindow(splashScreenHwnd.Hwnd).ToBool())
					{
						User32Dll.DestroyWindow(splashScreenHwnd.Hwnd);
					}

					// Asks Windows to bring the main window to the foreground before giving it
					// keyboard focus.
					unsafe { User32Dll.SetForegroundWindow((void*) mainwin.Handle); }
					window.Focus();
				}));
	    }


	    private static IProperty<OwnedDialogPosition> GetWindowPositionProperty(Lifetime lifetime, [NotNull] ILayoutSettingsManager layoutSettingsManager)
	    {
		    var property = new Property<OwnedDialogPosition>(lifetime, "WindowPosition",
			    layoutSettingsManager.GetMainWindowPosition());
		    property.Change.Advise(lifetime, args =>
		    {
			    // Skips changes that lack an old or a new value, so only a transition between two
			    // values is saved.
			    if (!args.HasNew || !args.HasOld) return;
			    layoutSettingsManager.SaveMainWindowPosition(args.New);
		    });
		    return property;
	    }

	    private static IProperty<WindowState> GetWindowStateProperty(Lifetime lifetime, [NotNull] ILayoutSettingsManager layoutSettingsManager)
	    {
		    var stateToLoad = layoutSettingsManager.GetMainWindowState();
		    // A window saved as minimized reopens as Normal.
		    if (stateToLoad == WindowState.Minimized)
		    {
			    stateToLoad = WindowState.Normal;
		    }
			var property = new Property<WindowState>(lifetime, "WindowState",  stateToLoad);
			property.Change.Advise(lifetime, args =>
			{
				if (!args.HasNew || !args.HasOld) return;
				layoutSettingsManager.SaveMainWindowState(args.New);
			});
			return property;
		}
    }
}
