// Stand-in for the platform's Win32 window helpers: a layered window painted with a picture and put over an area of the screen.
using System;
using System.Drawing;
using JetBrains.Annotations;
using JetBrains.Interop.WinApi;

namespace JetBrains.UI.Interop
{
  public static class Helpers
  {
    /// <summary>Paints the picture for the window and places the window over the area; the stand-in does not blend it onto the screen.</summary>
    public static unsafe void ShowLayered(IntPtr hwnd, Rectangle area, [NotNull] Action<Graphics> paint)
    {
      using (var bitmap = new Bitmap(Math.Max(1, area.Width), Math.Max(1, area.Height)))
      using (var graphics = Graphics.FromImage(bitmap))
        paint(graphics);
      User32Dll.SetWindowPos(hwnd.ToPointer(), HwndSpecial.HWND_TOP, area.X, area.Y, area.Width, area.Height, (uint) WindowConfig.SWP_NOACTIVATE);
    }
  }
}
