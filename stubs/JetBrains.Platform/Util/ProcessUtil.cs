// Stand-in for the platform's process helpers: a process's parent, and a graceful shutdown of a process.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class ProcessUtil
  {
    public enum ShutdownFlags { OnlyThisProcess }

    /// <summary>The process that started this one; null when it is gone.</summary>
    [CanBeNull]
    public static Process GetParent([NotNull] Process process)
    {
      int parentId;
      var stat = "/proc/" + process.Id + "/stat";
      if (File.Exists(stat))
        parentId = int.Parse(File.ReadAllText(stat).Split(')').Last().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
      else
        using (var query = new ManagementObjectSearcher("SELECT ParentProcessId FROM Win32_Process WHERE ProcessId=" + process.Id))
          parentId = Convert.ToInt32(query.Get().Cast<ManagementObject>().First()["ParentProcessId"]);
      try { return Process.GetProcessById(parentId); }
      catch (ArgumentException) { return null; }
    }

    /// <summary>Asks the process to close its main window; when it has not ended within the timeout, kills it.</summary>
    public static void ShutdownGracefully([NotNull] Process process, ShutdownFlags flags, TimeSpan timeout)
    {
      if (!process.CloseMainWindow() || !process.WaitForExit((int) timeout.TotalMilliseconds))
        process.Kill();
    }
  }
}
