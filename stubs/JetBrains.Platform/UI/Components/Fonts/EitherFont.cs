// Stand-in for the platform's font usable in WinForms and WPF.
using System.Drawing;
using System.Windows.Controls;
using JetBrains.Application.UI.Components;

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

    public AvalonFont AvalonFont => new AvalonFont(Family, Size * 96.0 / 72.0, System.Windows.FontWeights.Normal, System.Windows.FontStyles.Normal);

    public static implicit operator EitherFont(AvalonFont font) => new EitherFont(font.FontFamilyName, (float) (font.Size * 72.0 / 96.0), FontStyle.Regular);

    public static implicit operator EitherFont(JetFont font) => font == null ? null : new EitherFont(font.FontFamilyName, (float) (font.EmSizeInDip * 72.0 / 96.0), (FontStyle) font.Style);

    public static implicit operator JetFont(EitherFont font) => font == null ? null : new JetFont(font.Family, font.Size * 96.0 / 72.0, (JetFontStyles) font.Style);

    public void ApplyTo(Control control)
    {
      control.FontFamily = new System.Windows.Media.FontFamily(Family);
      control.FontSize = Size * 96.0 / 72.0;
      control.FontWeight = (Style & FontStyle.Bold) != 0 ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
      control.FontStyle = (Style & FontStyle.Italic) != 0 ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
    }
  }
}
