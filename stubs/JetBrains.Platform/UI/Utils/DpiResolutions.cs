// Stand-in for the platform's lookup of screen resolutions.
using System;
using System.Drawing;
using JetBrains.Interop.WinApi;

namespace JetBrains.UI.Utils
{
  public static class DpiResolutions
  {
    /// <summary>The resolution of the screen that shows the area: here the desktop's, the same on every screen.</summary>
    public static DpiResolution FromScreenArea(this RECT area)
    {
      using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
        return new DpiResolution(graphics.DpiX, graphics.DpiY);
    }
  }
}
