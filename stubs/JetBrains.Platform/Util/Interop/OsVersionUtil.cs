// Stand-in for the platform's Windows version check.
using System;

namespace JetBrains.Util.Interop
{
  public static class OsVersionUtil
  {
    /// <summary>Major and minor version of Windows as major * 10 + minor; 0 on another system.</summary>
    public enum Windows
    {
      Unknown = 0,
      Vista = 60,
    }

    public static Windows GetWindowsVersion()
    {
      var os = Environment.OSVersion;
      return os.Platform == PlatformID.Win32NT ? (Windows) (os.Version.Major * 10 + os.Version.Minor) : Windows.Unknown;
    }
  }
}
