/*
 * Owns the solution's symbol server, keeping at most one SymbolServer alive and mirroring its
 * state into application-wide settings. Running state, first-start flag, port and assembly filter
 * are live settings properties. A port change restarts the server when the running-state setting
 * is true, and a status-bar indicator is shown while that setting is true. Each server is created
 * under a fresh lifetime from mySymbolServerLifetimes, and ending that lifetime both stops the
 * listener and clears mySymbolServer, so IsServerRunning follows it. User actions go through
 * SetServerState, which may first show the filter setup dialog.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Help;
using JetBrains.Application.I18n;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.StdApplicationUI;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Help;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Resources;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Generation;
using JetBrains.ReSharper.ExternalSources.Generation.ToolWindow;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.SymbolServer;
using JetBrains.Threading;
using JetBrains.UI.SrcView.TaskDialogs;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent(InstantiationEx.LazyLight)]
  public class SymbolServerManager
  {
    [NotNull] private readonly ILogger myLogger;
    [NotNull] private readonly PdbManager myPdbManager;
    [NotNull] private readonly IShellLocks myLocks;
    [NotNull] private readonly IMainWindow myMainWindow;
    [NotNull] private readonly GenerationWindowManager myGenerationWindowManager;
    [NotNull] private readonly Clipboard myClipboard;
    [NotNull] private readonly HelpSystem myHelpSystem;

    [NotNull] private readonly IProperty<bool> myRunningStateProperty;
    [NotNull] private readonly IProperty<bool> myFirstStartProperty;
    [NotNull] private readonly IProperty<ushort> myPortProperty;
    [NotNull] private readonly IProperty<SymbolServerAssemblyFilter> myAssemblyFilter;
    [CanBeNull] private SymbolServer mySymbolServer;
    /// <summary>
    /// Next() ends the previous server lifetime before handing out a new one; TerminateCurrent ends
    /// the current one.
    /// </summary>
    [NotNull] private readonly SequentialLifetimes mySymbolServerLifetimes;

    public string SymbolServerAddress => SymbolServerUtils.GetAddress(myPortProperty.Value);
    public SymbolServerAssemblyFilter AssemblyFilter
    {
      get => myAssemblyFilter.Value;
      private set => myAssemblyFilter.Value = value;
    }

    /// <summary>
    /// Follows the field, which the termination handler registered in DoStart sets back to null.
    /// </summary>
    public bool IsServerRunning => mySymbolServer != null;

    public SymbolServerManager(Lifetime lifetimeComponent, [NotNull] ILogger logger, [NotNull] PdbManager pdbManager,
                               IShellLocks locks, ISettingsStore settingsStore, IMainWindow mainWindow, IStatusBar statusBar,
                               GenerationWindowManager generationWindowManager, GenerationManager generationManager, Clipboard clipboard, HelpSystem helpSystem)
    {
      myLogger = logger;
      myPdbManager = pdbManager;
      myLocks = locks;
      myMainWindow = mainWindow;
      myGenerationWindowManager = generationWindowManager;
      myClipboard = clipboard;
      myHelpSystem = helpSystem;

      mySymbolServerLifetimes = new SequentialLifetimes(lifetimeComponent);

      var store = settingsStore.BindToContextLive(lifetimeComponent, ContextRange.ApplicationWide);
      myRunningStateProperty = store.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.RunningState);
      myFirstStartProperty = store.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.FirstStart);
      myPortProperty = store.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.Port);
      myAssemblyFilter = store.GetValueProperty(lifetimeComponent, (SymbolServerSettings x) => x.AssemblyFilter);

      // Runs for the current port and for each change. When the setting says running, DoStart
      // replaces any existing server with one on the new port, and the setting is rewritten to
      // false if that start failed.
      myPortProperty.ForEachValue(lifetimeComponent, (lt, port) =>
      {
        if (myRunningStateProperty.Value)
        {
          DoStart();
          myRunningStateProperty.Value = IsServerRunning;
        }
      });

      // lt ends when the running-state setting turns false, which removes the indicator; each
      // switch to true creates a new one.
      myRunningStateProperty.WhenTrue(lifetimeComponent, (lt) =>
      {
        new SymbolServerStatusBarIndicator(lt, statusBar, this, generationManager.IsGenerating);  // pdb generation
      });
    }

    public void SwitchServerRunningState()
    {
      SetServerState(!IsServerRunning);
    }

    public void SetServerState(bool isRun)
    {
      // A request that matches the current state does nothing, so the dialog and restart are
      // skipped.
      if (isRun == IsServerRunning) return;

      if (isRun)
      {
        // Only the first start asks for a filter. Cancelling returns before the flag is cleared or
        // the server started, so the dialog appears again next time.
        if (myFirstStartProperty.Value)
        {
          var res = SymbolServerAssemblyFilterSetupDialog();
          if (!res.HasValue)
            return;

          AssemblyFilter = res.Value;
          myFirstStartProperty.SetValue(false);
        }

        DoStart();
      }
      else
      {
        DoStop();
      }

      // Stores the actual outcome, so a start that failed leaves the setting false.
      myRunningStateProperty.Value = IsServerRunning;
    }

    public void ShowToolWindow()
    {
      myGenerationWindowManager.ShowGenerationWindowAsync().NoAwait();
    }

    public void CopyUrlToClipboard()
    {
      myClipboard.SetText(SymbolServerUtils.GetAddress(myPortProperty.Value));
    }

    public void ShowTutorial()
    {
      myHelpSystem.ShowProductHelp(HelpId.ExternalSources, "");
    }

    private void DoStart()
    {
      // Any existing server is stopped first, so a restart on a new port never leaves a second
      // listener running.
      DoStop();

      if (!SymbolServer.IsAvailable())
      {
        return;
      }

      myLogger.Verbose("Symbol server started");
      var symbolServerLifetime = mySymbolServerLifetimes.Next();

      // The SymbolServer constructor registers its own ListenerStop on this lifetime.
      mySymbolServer = new SymbolServer(symbolServerLifetime, myLogger, myPortProperty.Value, myPdbManager, myLocks.Tasks);

      symbolServerLifetime.OnTermination(() =>
      {
        mySymbolServer = null;
        myLogger.Verbose("Symbol server stopped");
      });

      // A server that reports it is not running is torn down at once; ending the lifetime runs the
      // handler above, which nulls mySymbolServer so IsServerRunning reports false.
      if (!mySymbolServer.IsRunning)
      {
        DoStop();
      }
    }

    private void DoStop()
    {
      mySymbolServerLifetimes.TerminateCurrent();
    }

    /// <summary>
    /// Returns the chosen filter, or null when the task dialog is dismissed; without task dialog
    /// support it only informs the user and returns the current filter unchanged.
    /// </summary>
    private SymbolServerAssemblyFilter? SymbolServerAssemblyFilterSetupDialog()
    {
      SymbolServerAssemblyFilter assemblyFilter = AssemblyFilter;

      string message;

      if (myMainWindow != null && MultipleChoiceTaskDialog.IsPlatformSupported())
      {
        const int allAssemblies = 0;
        const int allExceptDotNetFrameworkAssemblies = 1;
        const int allExceptGACAssemblies = 2;
        const int allExceptNuGetPackagesCacheAssemblies = 3;
        const int assembliesOpenedInTheAssemblyExplorer = 4;
        var taskDescriptions = new[]
        {
          new TaskDescriptor(allAssemblies, Strings.AllAssemblies_FilterText.Capitalize(), ""),
          new TaskDescriptor(allExceptDotNetFrameworkAssemblies, Strings.AllExceptDotNetFrameworkAssemblies_FilterText.Capitalize(), ""),
          new TaskDescriptor(allExceptGACAssemblies, Strings.AllExceptGACAssemblies_FilterText.Capitalize(), ""),
          new TaskDescriptor(allExceptNuGetPackagesCacheAssemblies, Strings.AllExceptNuGetPackagesCacheAssemblies_FilterText.Capitalize(), ""),
          new TaskDescriptor(assembliesOpenedInTheAssemblyExplorer, Strings.AssembliesOpenedInTheAssemblyExplorer_FilterText.Capitalize(), "")
        };

        // The current filter cast to int is the preselected choice, and the chosen id is cast
        // straight back to the enum, so these ids must equal the enum's numeric values; for
        // example, choosing id 2 yields (SymbolServerAssemblyFilter)2.
        var res = MultipleChoiceTaskDialog.Show(Strings.SymbolServerSetup_Caption, Strings.ThisIsTheFirstTimeYouRunDotPeekSymbolServer_Text,
                                                Strings.DotPeekSymbolServerDescription_Text.Format(SymbolServerAddress.NON_LOCALIZABLE(), Strings.InDotPeekSymbolServerOptions_Text),
                                                ShowTutorial, (int) assemblyFilter,
                                                myMainWindow.TryGetPrimaryWindowHandle(), taskDescriptions);
        // -1 means no choice was made; SetServerState then returns and leaves the server stopped.
        if (res == -1)
          return null;

        return (SymbolServerAssemblyFilter) res;
      }

      switch (assemblyFilter)
      {
        case SymbolServerAssemblyFilter.AllAssemblies:
          message = Strings.AllAssemblies_FilterText;
          break;
        case SymbolServerAssemblyFilter.AllExceptDotNetFrameworkAssemblies:
          message = Strings.AllExceptDotNetFrameworkAssemblies_FilterText;
          break;
        case SymbolServerAssemblyFilter.AllExceptGACAssemblies:
          message = Strings.AllExceptGACAssemblies_FilterText;
          break;
        case SymbolServerAssemblyFilter.AllExceptNuGetPackagesCacheAssemblies:
          message = Strings.AllExceptNuGetPackagesCacheAssemblies_FilterText;
          break;
        case SymbolServerAssemblyFilter.AssembliesOpenedInTheAssemblyExplorer:
          message = Strings.AssembliesOpenedInTheAssemblyExplorer_FilterText;
          break;
        // An unknown value is logged, shown with an empty filter description, and still returned.
        default:
          myLogger.Error("Unknown symbol server assembly filter");
          message = string.Empty.NON_LOCALIZABLE();
          break;
      }

      MessageBox.ShowInfo(Strings._ByDefaultItGeneratesPdbFor_YouCanChangeIt_Text.Format(Strings.ThisIsTheFirstTimeYouRunDotPeekSymbolServer_Text, message, Strings.InDotPeekSymbolServerOptions_Text),
                          Strings.SymbolServer_Caption);
      return assemblyFilter;
    }
  }
}
