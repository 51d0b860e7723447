/*
 * Owns the single local symbol server instance and keeps it in step with application-wide
 * settings. The constructor binds the running-state, first-start, port and filter settings. A port
 * change restarts the server when the stored state says it should run, and the stored state is
 * then rewritten from whether the server actually came up. SetServerState is the entry point for
 * the UI: on the first start it asks for an assembly filter before calling DoStart. DoStart and
 * DoStop are the only places that create or dispose the server, and a status-bar indicator exists
 * only while the running-state setting is true.
 */
using JetBrains.Application.Settings;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Help;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Generation;
using JetBrains.ReSharper.ExternalSources.Generation.ToolWindow;
using JetBrains.UI.SrcView.TaskDialogs;
using JetBrains.UI.Application;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.SymbolServer
{
	[SolutionComponent]
	public class SymbolServerManager
	{
		private readonly PdbManager myPdbManager;
		private readonly IShellLocks myLocks;
		private readonly IMainWindow myMainWindow;
		private readonly GenerationWindowManager myGenerationWindowManager;
		private readonly Clipboard myClipboard;
		private readonly HelpSystem myHelpSystem;
		private readonly IProperty<bool> myRunningStateProperty;
		private readonly IProperty<bool> myFirstStartProperty;
		private readonly IProperty<ushort> myPortProperty;
		private readonly IProperty<SymbolServerAssemblyFilter> myAssemblyFilter;

		/// <summary>
		/// Null whenever no server is live; IsServerRunning is derived from this field alone, so
		/// DoStart and DoStop must leave it null after any failed start.
		/// </summary>
		private SymbolServer mySymbolServer;

		public SymbolServerManager(
			Lifetime lifetimeComponent,
			PdbManager pdbManager,
			IShellLocks locks,
			ISettingsStore settingsStore,
			IMainWindow mainWindow,
			IStatusBar statusBar,
			GenerationWindowManager generationWindowManager,
			GenerationManager generationManager,
			Clipboard clipboard,
			HelpSystem helpSystem)
		{
			myPdbManager = pdbManager;
			myLocks = locks;
			myMainWindow = mainWindow;
			myGenerationWindowManager = generationWindowManager;
			myClipboard = clipboard;
			myHelpSystem = helpSystem;
			// Settings are bound application-wide, so every solution's instance of this component
			// reads and writes the same running state, port and filter.
			var settings = settingsStore.BindToContextLive(lifetimeComponent, ContextRange.ApplicationWide);
			myRunningStateProperty = settings.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.RunningState);
			myFirstStartProperty = settings.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.FirstStart);
			myPortProperty = settings.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.Port);
			myAssemblyFilter = settings.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.AssemblyFilter);

			// Disposes the server when the component's lifetime ends, so a live server does not
			// outlive the component.
			lifetimeComponent.AddAction(DoStop);

			// Runs for the current port and again on each port change; DoStart disposes any old
			// server first, so changing the port while running restarts the server on the new
			// port.
			myPortProperty.ForEachValue(lifetimeComponent, (lt, port) =>
			{
				if (myRunningStateProperty.Value)
				{
					DoStart();
					// Writes back the real outcome: if the server is unavailable or does not
					// start, the stored state becomes false and the indicator created below is
					// removed.
					myRunningStateProperty.Value = IsServerRunning;
				}
			});

			// The indicator lives on the lifetime of the true state, so setting the state false
			// tears it down and setting it true again builds a new one.
			myRunningStateProperty.WhenTrue(lifetimeComponent, lt =>
			{
				new SymbolServerStatusBarIndicator(lt, statusBar, this, generationManager.IsGenerating);
			});
		}

		public string SymbolServerAddress
		{
			get { return SymbolServerUtils.GetAddress(myPortProperty.Value); }
		}

		public SymbolServerAssemblyFilter AssemblyFilter
		{
			get { return myAssemblyFilter.Value; }
			private set { myAssemblyFilter.Value = value; }
		}

		public bool IsServerRunning
		{
			get { return mySymbolServer != null; }
		}

		public void SwitchServerRunningState()
		{
			SetServerState(!IsServerRunning);
		}

		public void SetServerState(bool isRun)
		{
			// Repeated calls with the current state do nothing, so the first-start dialog cannot
			// reappear while the server runs.
			if (isRun == IsServerRunning)
				return;

			if (isRun)
			{
				if (myFirstStartProperty.Value)
				{
					var dialogResult = SymbolServerAssemblyFilterSetupDialog();
					// Null means the dialog was cancelled: the server stays stopped and FirstStart
					// remains true, so the dialog is shown again on the next attempt.
					if (dialogResult == null)
						return;

					AssemblyFilter = dialogResult.Value;
					myFirstStartProperty.SetValue(false);
				}

				DoStart();
			}
			else
			{
				DoStop();
			}

			// Stores the actual state rather than isRun, so a failed start is persisted as
			// stopped.
			myRunningStateProperty.Value = IsServerRunning;
		}

		public void ShowToolWindow()
		{
			myGenerationWindowManager.ShowGenerationWindow();
		}

		public void CopyUrlToClipboard()
		{
			myClipboard.SetText(SymbolServerUtils.GetAddress(myPortProperty.Value));
		}

		public void ShowTutorial()
		{
			myHelpSystem.ShowHelp("Using_product_as_a_Symbol_Server", HelpSystem.HelpKind.Default);
		}

		private void DoStart()
		{
			// Disposing first keeps at most one server alive, because the port handler calls this
			// while a server may already exist.
			if (mySymbolServer != null)
				DoStop();

			// When unavailable, mySymbolServer stays null and callers see IsServerRunning as
			// false.
			if (!SymbolServer.IsAvailable())
				return;

			mySymbolServer = new SymbolServer(myPortProperty.Value, myPdbManager, myLocks.Tasks);

			// A server object that did not start is disposed and cleared, so IsServerRunning never
			// reports an instance that is not running.
			if (!mySymbolServer.IsRunning)
				DoStop();
		}


		private void DoStop()
		{
			if (mySymbolServer != null)
			{
				mySymbolServer.Dispose();
				mySymbolServer = null;
			}
		}

		private SymbolServerAssemblyFilter? SymbolServerAssemblyFilterSetupDialog()
		{
			// The current setting is both the preselected choice in the dialog and the value
			// returned by the fallback path.
			var defaultFilter = AssemblyFilter;

			// Without a main window or task-dialog support, the code after this block only informs
			// the user and keeps the current filter.
			if (myMainWindow != null && MultipleChoiceTaskDialog.IsPlatformSupported())
			{
				var result = MultipleChoiceTaskDialog.Show(
					"Symbol server setup",
					"This is the first time you run dotPeek symbol server",
					string.Format("{0}{1}\r\n\r\nPlease select the assemblies you want to generate debug symbol files (.pdb) for. You can change your choice later {2}",
						"<a>dotPeek symbol server</a> allows the debugger to automatically retrieve the correct debug symbol files for loaded assemblies. To add dotPeek symbol server to Visual Studio symbol locations, specify the following address in the Visual Studio options (Tools | Options | Debugging | Symbols | Symbol file locations): ",
						SymbolServerAddress,
						"in the dotPeek options (Tools | Options | Symbol Server)."),
					ShowTutorial, (int)defaultFilter, myMainWindow.TryGetPrimaryWindowHandle(),
						new TaskDescriptor((int)SymbolServerAssemblyFilter.AllAssemblies,
							"All assemblies"),
					new TaskDescriptor(1, "All except .NET Framework assemblies"),
					new TaskDescriptor(2, "All except GAC assemblies"),
					new TaskDescriptor(3, "All except NuGet packages cache assemblies"),
					new TaskDescriptor(4, "Assemblies opened in the Assembly Explorer"));
				// -1 is treated as cancellation; any other result is cast straight to the filter
				// enum, so the task ids must equal the enum values.
				if (result == -1)
					return null;
				return (SymbolServerAssemblyFilter)result;
			}
			
			string filterText;

			switch (defaultFilter)
			{
				case SymbolServerAssemblyFilter.AllAssemblies:
					filterText = "all assemblies";
					break;

				case SymbolServerAssemblyFilter.AllAssembliesExceptFramework:
					filterText = "all assemblies except those of .NET Framework";
					break;

				case SymbolServerAssemblyFilter.AllAssembliesExceptGac:
					filterText = "all assemblies except those from GAC";
					break;

				case SymbolServerAssemblyFilter.AllAssembliesExceptNuGetCache:
					filterText = "all assemblies except those from NuGet packages cache";
					break;

				case SymbolServerAssemblyFilter.AllAssembliesOpenedInExplorer:
					filterText = "assemblies opened in the Assembly Explorer";
					break;

				// An unrecognized value is logged and shown with empty text, but is still returned
				// unchanged.
				default:
					Logger.LogError("Unknown symbol server assembly filter");
					filterText = "";
					break;
			}

			MessageBox.ShowInfo(string.Format("{0}. By default it generates symbol files (.pdb) for {1}. You can change it {2}",
					"This is the first time you run dotPeek symbol server", filterText,
					"in the dotPeek options (Tools | Options | Symbol Server)."),
				"Symbol server");
			return defaultFilter;
		}
	}
}
