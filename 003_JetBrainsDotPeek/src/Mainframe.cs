using System;
using JetBrains.Standalone.TabWell.Shell.Host;
using JetBrains.Util;

namespace JetBrains.DotPeek
{
  public static class Mainframe
  {
    /// <summary>
    /// WPF and Windows Forms require a single-threaded apartment on the entry thread. The host reads the
    /// command line itself; no splash screen is handed on.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
      return LauncherTabWell.Main(0uL);
    }
  }
}
