// Stand-in for the platform's rectangle helpers.
using System.Drawing;
using JetBrains.Interop.WinApi;

namespace JetBrains.Util
{
  public static class Rects
  {
    public static Point GetCenter(RECT rect) => new Point((rect.left + rect.right) / 2, (rect.top + rect.bottom) / 2);
  }
}
