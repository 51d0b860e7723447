using System;
using JetBrains.Util;

namespace JetBrains.DotPeek
{
  public static class Mainframe
  {
    /// <summary>
    /// WPF and Windows Forms require a single-threaded apartment on the entry thread.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
      return 0;
    }
  }
}
