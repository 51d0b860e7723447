/*
 * Shows the integration-test state on the main window as a decal colour. Any thread may set
 * CurrentStateFreeThreaded. Its values are deferred through the dispatcher captured at
 * construction into a property bound to that thread. Each new value there is mapped by
 * StateToColor and assigned to a MainWindowDecal, so the Win32 calls run on the UI thread.
 */
using System;
using System.Drawing;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.UI.Application;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components
{
  public class MainWindowDecalInTest
  {
    private static readonly Color DecalColorBusy = Color.FromArgb(32, 255, 255, 0);
    private static readonly Color DecalColorBusyHadErrors = Color.FromArgb(48, 255, 0, 0);
    private static readonly Color DecalColorIdle = Color.FromArgb(32, 175, 255, 0);
    private static readonly Color DecalColorIdleHadErrors = Color.FromArgb(32, 255, 160, 0);

    [Flags]
    public enum States
    {
      IsBusy = 1,
      IsWithErrors = 2,
      // The names the server sets: a test running, errors logged, neither.
      NowTestRunning = IsBusy,
      ContainsErrors = IsWithErrors,
      Clear = 0
    }

    public readonly IProperty<States> CurrentStateFreeThreaded;

    public MainWindowDecalInTest(Lifetime lifetime, IMainWindow mainwin, IWindowsHookManager hookman)
    {
      CurrentStateFreeThreaded = new Property<States>(lifetime, "CurrentStateFreeThreaded");

      // Decal invokes winapi - we should access it via UI thread.
      var stateProperty = new Property<States>(lifetime, "CurrentStateGui").EnsureThisThread(lifetime);

      CurrentStateFreeThreaded.FlowDeferredInto(lifetime, JetDispatcher.CurrentDispatcher, stateProperty); 

      var decal = new MainWindowDecal(lifetime, mainwin, hookman);
      stateProperty.Change.Advise_HasNew(lifetime, (args) =>
      {
        decal.DecalColor = StateToColor(args.New);
      });
    }

    private static Color StateToColor(States states)
    {
      // Matches the whole flag combination, not single bits: IsBusy|IsWithErrors (3) means busy
      // with errors, and IsWithErrors alone (2) means idle with errors. Any other value, such as
      // 4, is logged as an error and shown as idle with errors.
      switch (states)
      {
        case States.IsBusy:
          return DecalColorBusy;
        case States.IsBusy | States.IsWithErrors:
          return DecalColorBusyHadErrors;
        case States.IsWithErrors:
          return DecalColorIdleHadErrors;
        case 0:
          return DecalColorIdle;
      }

      Logger.GetLogger<MainWindowDecalInTest>().Error("Unexpected decal state {0}.", states);
      return DecalColorIdleHadErrors;
    }
  }
}
