// Stand-in for the platform's font: family, size in device-independent pixels, style.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Components
{
  public class JetFont
  {
    public JetFont([NotNull] string fontFamilyName, double emSizeInDip, JetFontStyles style)
    {
      FontFamilyName = fontFamilyName;
      EmSizeInDip = emSizeInDip;
      Style = style;
    }

    [NotNull] public string FontFamilyName { get; }
    public double EmSizeInDip { get; }
    public JetFontStyles Style { get; }
  }
}
