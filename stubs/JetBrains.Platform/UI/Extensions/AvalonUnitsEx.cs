// Stand-in for the platform's conversions of screen pixels to WPF units at 96 DPI, where one pixel is one unit.
using System.Windows;

namespace JetBrains.UI.Extensions
{
  public static class AvalonUnitsEx
  {
    public static Rect ToAvalonRect96(this System.Drawing.Rectangle rectangle) => new Rect(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);

    public static Vector ToAvalonVector96(this System.Drawing.Size size) => new Vector(size.Width, size.Height);
  }
}
