using System;
using JetBrains.Application.Hosting;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Utils;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Standalone.TabWell.Shell.Host;
using JetBrains.Util;

namespace JetBrains.DotPeek
{
  public static class Mainframe
  {
    /// <summary>
    /// WPF and Windows Forms require a single-threaded apartment on the entry thread.
    /// The host reads the command line itself; no splash screen is handed on.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
      // A later instance hands its arguments to the first one and ends; the first one adds them to its command line.
      using (var singleInstance = new SingleInstanceController(typeof(Mainframe).FullName))
      {
        if (!singleInstance.IsFirstInstance && singleInstance.PassArgumentsToFirstInstance(args))
          return 0;
        var commandLine = ProductCommandLine.FromProcess();
        singleInstance.ArgumentsReceived += (sender, e) => AddArguments(commandLine, e);
        singleInstance.ListenForArgumentsFromSuccessiveInstances();
        return LauncherTabWell.Main(0uL);
      }
    }

    /// <summary>
    /// The arguments of a later instance join the command line on the host's main thread, where the Assembly Explorer
    /// takes them into the opened tree as it does the first instance's; before the host runs, they join it at once.
    /// </summary>
    private static void AddArguments(ProductCommandLine commandLine, ArgumentsReceivedEventArgs e)
    {
      Action add = () => commandLine.AddParameters(e.Args, FileSystemPath.TryParse(e.WorkingDirectory));
      if (Shell.HasInstance) Shell.Instance.Locks.QueueReadLock(Lifetime.Eternal, "ArgumentsFromSecondInstance", add);
      else add();
    }
  }
}
