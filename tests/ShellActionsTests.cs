using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using JetBrains.Application.Environment;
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
    /// <summary>
    /// Runs the host (or the program from its entry, given as start) on a thread of its own, with settings folders of its own (what a
    /// test sets is not left for the next), runs the work on its main loop, and waits for the host to end.
    /// </summary>
    internal static void RunHost(Action<ShellLocks> work, ThreadStart start = null)
    {
      // One host at a time: the running one is the process's Engine.Current.
      lock (ourHostLock)
      {
        var folders = new[] { "XDG_CONFIG_HOME", "XDG_DATA_HOME" };
        var before = Array.ConvertAll(folders, Environment.GetEnvironmentVariable);
        var home = ProgramRun.NewHome();
        foreach (var folder in folders) Environment.SetEnvironmentVariable(folder, Path.Combine(home, folder));
        try
        {
          var thread = new Thread(start ?? (() => new Engine(new IJetHostMixin[0]).CreateAndRun()));
          thread.Start();
          Assert.True(SpinWait.SpinUntil(() => Engine.Current?.ShellContainer != null || !thread.IsAlive, 60000), "the host did not start");
          work(Engine.Current.ShellContainer.GetComponent<ShellLocks>());
          Assert.True(thread.Join(60000), "the host did not end");
        }
        finally
        {
          for (var i = 0; i < folders.Length; i++) Environment.SetEnvironmentVariable(folders[i], before[i]);
        }
      }
    }

    private static readonly object ourHostLock = new object();

    /// <summary>
    /// Runs the work on the main loop of the program's host, in this process, once <paramref name="ready"/> holds (asked
    /// again on each turn of the loop until then, for half a minute at most), then ends the host; a failure of the work fails the caller.
    /// </summary>
    internal static void OnMainLoop(Action work, Func<bool> ready = null, ThreadStart start = null)
    {
      Exception failure = null;
      var until = DateTime.UtcNow.AddSeconds(30);
      RunHost(locks =>
      {
        Action attempt = null;
        attempt = () =>
        {
          if (ready != null && !ready() && DateTime.UtcNow < until)
          {
            locks.Queue(Lifetime.Eternal, "Wait", attempt);
            return;
          }
          try
          {
            Assert.True(ready == null || ready(), "the host was not ready in time");
            work();
          }
          catch (Exception ex) { failure = ex; }
          finally { global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<ApplicationShutdownRequests>().ShutdownRequested(); }
        };
        locks.Queue(Lifetime.Eternal, "Test", attempt);
      }, start);
      if (failure != null) throw new Exception("Failed in the host", failure);
    }

    [Fact]
    public void ExitRequestsShutdownThroughTheActionManager()
    {
      var executed = false;
      RunHost(locks => locks.Queue(Lifetime.Eternal, "Exit",
        () => executed = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<IActionManager>().ExecuteActionIfAvailable("ApplicationExit")));
      Assert.True(executed);
    }

    /// <summary>
    /// The gate's check over the host's settings, which its constructor binds (the gate itself can't be made here: it needs WPF):
    /// an acceptance counts only from the release licence version on.
    /// </summary>
    [Fact]
    public void LicenseAgreementAcceptedOnlyFromTheReleaseVersionOn()
    {
      OnMainLoop(() =>
      {
        var settings = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        var type = typeof(Mainframe).Assembly.GetType("JetBrains.DotPeek.License.DotPeekLicenseAgreement");
        var gate = FormatterServices.GetUninitializedObject(type);
        type.GetField("mySettings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gate, settings);
        Func<bool> accepted = () => (bool) type.GetMethod("IsLicenseAccepted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gate, null);
        Assert.False(accepted());
        settings.SetValue((DotPeekLicenseAgreementSettings s) => s.Accepted, true);
        settings.SetValue((DotPeekLicenseAgreementSettings s) => s.AcceptedVersion, 1199);
        Assert.False(accepted());
        settings.SetValue((DotPeekLicenseAgreementSettings s) => s.AcceptedVersion, 1200);
        Assert.True(accepted());
      });
    }
  }
}
