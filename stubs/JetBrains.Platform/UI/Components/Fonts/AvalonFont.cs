// Stand-in for the platform's WPF font: family and size in device-independent pixels.
using System.Windows;

namespace JetBrains.UI.Components.Fonts
{
  public class AvalonFont
  {
    public AvalonFont(string fontFamilyName, double size, FontWeight weight, FontStyle style)
    {
      FontFamilyName = fontFamilyName;
      Size = size;
    }

    public string FontFamilyName { get; }
    public double Size { get; }
  }
}
