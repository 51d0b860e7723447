// Stand-in for the platform's point conversions between WinForms and WPF at 96 dpi.
namespace JetBrains.UI.Avalon
{
  public static class PointEx
  {
    public static System.Windows.Point ToAvalonPoint96(this System.Drawing.Point point) => new System.Windows.Point(point.X, point.Y);
  }
}
