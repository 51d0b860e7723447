// Stand-in for the platform's rectangle helpers.
using JetBrains.Interop.WinApi;

namespace JetBrains.Util
{
  public static class Rects
  {
    public static System.Drawing.Point GetCenter(RECT rect) => new System.Drawing.Point((rect.left + rect.right) / 2, (rect.top + rect.bottom) / 2);

    public static System.Windows.Point GetCenter(this System.Windows.Rect rect) => new System.Windows.Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

    public static bool IsNanOrInf(this System.Windows.Rect rect)
      => double.IsNaN(rect.X) || double.IsNaN(rect.Y) || double.IsNaN(rect.Width) || double.IsNaN(rect.Height)
         || double.IsInfinity(rect.X) || double.IsInfinity(rect.Y) || double.IsInfinity(rect.Width) || double.IsInfinity(rect.Height);
  }
}
