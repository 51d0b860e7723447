/*
 * Static helpers that find the running executable, this assembly's version and, through the 32-bit
 * registry view, the MSI install folder.
 */
using System;
using System.Reflection;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Interop.WinApi;
using JetBrains.Util;
using JetBrains.Util.Interop;
using JetBrains.Util.Logging;
using Microsoft.Win32;

namespace JetBrains.DotPeek.Utils
{
  public static class DotPeekProductUtil
  {
    public static string GetMsiInstallRegistryKey()
    {
      return string.Format("SOFTWARE\\{0}\\{1}\\v{2}", Defines.CompanyName, Defines.ProductName,
        GetDotPeekVersion().ToString(2));
    }

    [CanBeNull]
    public static FileSystemPath GetMsiInstallDir()
    {
      // Any registry or parsing error is logged silently and yields null.
      return Logger.CatchSilent(() =>
        FileSystemPath.TryParse(RegistryEx.InWin32(Registry.LocalMachine).GetStringValue(GetMsiInstallRegistryKey(), "InstallDir", OnError.Ignore)));
    }

    [NotNull]
    public static FileSystemPath GetDotPeekExe()
    {
      unsafe
      {
        // A null module handle asks for the path of the process's own executable.
        return FileSystemPath.Parse(Kernel32Dll.Helpers.GetModulePath(null));
      }
    }

    private static Assembly GetDotPeekAssembly()
    {
      return typeof(DotPeekProductUtil).Assembly;
    }

    public static Version GetDotPeekVersion()
    {
      return GetDotPeekAssembly().GetName().Version;
    }

    public static bool IsThisDotPeekMsiInstalled()
    {
      // True only when the running executable sits directly in the folder recorded by the
      // installer.
      return GetDotPeekExe().Directory == GetMsiInstallDir();
    }
  }
}
