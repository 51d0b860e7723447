// Stand-in for the platform's font usable in WinForms and WPF.
using System.Drawing;
using System.Windows.Controls;

namespace JetBrains.UI.Components.Fonts
{
  public class EitherFont
  {
    public EitherFont(string family, float size, FontStyle style)
    {
      Family = family;
      Size = size;
      Style = style;
    }

    public string Family { get; }
    /// <summary>In points.</summary>
    public float Size { get; }
    public FontStyle Style { get; }

    public void ApplyTo(Control control)
    {
      control.FontFamily = new System.Windows.Media.FontFamily(Family);
      control.FontSize = Size * 96.0 / 72.0;
      control.FontWeight = (Style & FontStyle.Bold) != 0 ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
      control.FontStyle = (Style & FontStyle.Italic) != 0 ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
    }
  }
}
