// Stand-in for the platform's process helpers: elevation, a process's parent, and a graceful shutdown of a process.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class ProcessUtil
  {
    public enum ShutdownFlags { OnlyThisProcess }

    /// <summary>True when the process runs with administrator rights: in the Administrators role on Windows, as root elsewhere.</summary>
    public static bool IsRunningElevated()
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        using (var identity = WindowsIdentity.GetCurrent())
          return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
      return geteuid() == 0;
    }

    [DllImport("libc")]
    private static extern uint geteuid();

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
