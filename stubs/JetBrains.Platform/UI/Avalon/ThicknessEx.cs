// Stand-in for the platform's helpers of WPF thicknesses.
using System.Windows;

namespace JetBrains.UI.Avalon
{
  public static class ThicknessEx
  {
    /// <summary>The sum, side by side.</summary>
    public static Thickness Add(this Thickness thickness, Thickness other)
      => new Thickness(thickness.Left + other.Left, thickness.Top + other.Top, thickness.Right + other.Right, thickness.Bottom + other.Bottom);
  }
}
