using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using JetBrains.Application.Environment;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Environment.HostParameters;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.License;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The shell's actions, run in this process on the program's own host with a settings folder of its own.</summary>
  [Collection("In-process host")]
  public class ShellActionsTests
  {
    static ShellActionsTests()
    {
      var home = ProgramRun.NewHome();
      Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
    }

    /// <summary>Runs the host on a thread of its own, runs the work on its main loop, and waits for the host to end.</summary>
    internal static Execution RunHost(Action<ShellLocks> work)
    {
      // One host at a time: the running one is the process's Engine.Current.
      lock (ourHostLock)
      {
        Execution execution = null;
        var engine = new Engine(new IJetHostMixin[0]);
        var thread = new Thread(() => execution = engine.CreateAndRun());
        thread.Start();
        while (engine.ShellContainer == null && thread.IsAlive) Thread.Sleep(20);
        work(engine.ShellContainer.GetComponent<ShellLocks>());
        Assert.True(thread.Join(60000), "the host did not end");
        return execution;
      }
    }

    private static readonly object ourHostLock = new object();

    [Fact]
    public void ExitRequestsShutdownThroughTheActionManager()
    {
      var executed = false;
      RunHost(locks => locks.Queue(Lifetime.Eternal, "Exit",
        () => executed = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<IActionManager>().ExecuteActionIfAvailable("ApplicationExit")));
      Assert.True(executed);
    }

    /// <summary>
    /// The gate's check, as the program makes it from its settings (the gate itself can't be made here: it needs WPF):
    /// an acceptance counts only from the release licence version on.
    /// </summary>
    [Fact]
    public void LicenseAgreementAcceptedOnlyFromTheReleaseVersionOn()
    {
      var type = typeof(Mainframe).Assembly.GetType("JetBrains.DotPeek.License.DotPeekLicenseAgreement");
      Func<bool> accepted = () =>
      {
        var gate = FormatterServices.GetUninitializedObject(type);
        type.GetField("mySettings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gate, new SettingsStore(new ProductSettingsLocation()));
        return (bool) type.GetMethod("IsLicenseAccepted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gate, null);
      };
      var store = new SettingsStore(new ProductSettingsLocation());
      Assert.False(accepted());
      store.SetValue((DotPeekLicenseAgreementSettings s) => s.Accepted, true);
      store.SetValue((DotPeekLicenseAgreementSettings s) => s.AcceptedVersion, 1199);
      Assert.False(accepted());
      store.SetValue((DotPeekLicenseAgreementSettings s) => s.AcceptedVersion, 1200);
      Assert.True(accepted());
    }
  }
}
