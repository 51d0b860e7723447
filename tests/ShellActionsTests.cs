using System;
using System.IO;
using System.Threading;
using JetBrains.Application.Environment;
using JetBrains.Application.Environment.HostParameters;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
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
      Execution execution = null;
      var engine = new Engine(new IJetHostMixin[0]);
      var thread = new Thread(() => execution = engine.CreateAndRun());
      thread.Start();
      while (engine.ShellContainer == null && thread.IsAlive) Thread.Sleep(20);
      work(engine.ShellContainer.GetComponent<ShellLocks>());
      Assert.True(thread.Join(60000), "the host did not end");
      return execution;
    }

    [Fact]
    public void ExitRequestsShutdownThroughTheActionManager()
    {
      var executed = false;
      RunHost(locks => locks.Queue(Lifetime.Eternal, "Exit",
        () => executed = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<IActionManager>().ExecuteActionIfAvailable("ApplicationExit")));
      Assert.True(executed);
    }
  }
}
