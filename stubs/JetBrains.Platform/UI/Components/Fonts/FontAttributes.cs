// Stand-in for the platform's font of text attributes: family, size and style.
using System.Drawing;

namespace JetBrains.UI.Components.Fonts
{
  public class FontAttributes
  {
    public FontAttributes(string family, float size, FontStyle style)
    {
      Family = family;
      Size = size;
      Style = style;
    }

    public string Family { get; }
    public float Size { get; }
    public FontStyle Style { get; }
  }
}
