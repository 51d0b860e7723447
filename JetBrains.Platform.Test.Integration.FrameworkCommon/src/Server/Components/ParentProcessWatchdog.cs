/*
 * Ends the current process once its parent process is gone. The constructor records the parent,
 * its name and the grandparent, then starts a Windows Forms timer that checks them every second.
 * Dispose terminates the lifetime the timer was added to.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components
{
  public class ParentProcessWatchdog : IDisposable
  {
    private readonly ObsoleteLifetimeAndDefinitionAtTheSameTime lifetime = Lifetimes.Define();
    private readonly TimeSpan GracefulShutdownTimeout = TimeSpan.FromMinutes(1);

    private Process myProcessParent;
    private string myProcessParentName;
    private Process myProcessGrandParent;
    private readonly Timer myTimer = new Timer();

    public ParentProcessWatchdog()
    {
      lifetime.AddBracket(() => Trace("Init."), () => Trace("Dispose."));

      // If this lookup fails, myProcessParent stays null and the first tick shuts the process
      // down.
      Logger.CatchSilent(() =>
      {
        myProcessParent = ProcessUtil.GetParent(Process.GetCurrentProcess());
        myProcessParentName = myProcessParent.ProcessName;
        myProcessGrandParent = ProcessUtil.GetParent(myProcessParent);
      });

      myTimer.Tick += OnTimer;
      myTimer.Interval = 1000;
      lifetime.Add(myTimer);

      myTimer.Start();
    }

    private static void Trace(string message)
    {
      Logger.LogMessage("[InTest.ParentProcessWatchdog] " + message);
    }

    private void OnTimer(object sender, EventArgs e)
    {
      // An exited parent alone is not enough: the parent's name must also contain TaskRunner, or
      // the grandparent must have exited too. If the parent has exited and no grandparent was
      // found, nothing happens.
      try
      {
        // shut the process down if the parent process doesn't exist
        if (myProcessParent == null || (myProcessParent.HasExited &&
                                        (myProcessParentName.Contains("TaskRunner") ||
                                         (myProcessGrandParent != null && myProcessGrandParent.HasExited))))
        {
          Trace("We have lost the parent process. Initiated self shutdown async.");

          ProcessUtil.ShutdownGracefully(Process.GetCurrentProcess(), ProcessUtil.ShutdownFlags.OnlyThisProcess, GracefulShutdownTimeout);
          // Stopping the timer keeps later ticks from requesting the shutdown again.
          myTimer.Stop();
        }
      }
      catch (Exception exception)
      {
        // Exceptions are only logged, so the timer keeps ticking after a failed check.
        Logger.LogException(exception);
      }
    }

    public void Dispose()
    {
      lifetime.Terminate();
    }
  }
}
