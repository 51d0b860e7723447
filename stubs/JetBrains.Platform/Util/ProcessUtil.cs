// Stand-in for the platform's process helpers.
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace JetBrains.Util
{
  public static class ProcessUtil
  {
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
  }
}
