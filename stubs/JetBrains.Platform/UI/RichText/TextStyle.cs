// Stand-in for the platform's text style.
using System.Drawing;

namespace JetBrains.UI.RichText
{
  public class TextStyle
  {
    public static readonly TextStyle Default = new TextStyle(FontStyle.Regular);

    public TextStyle(FontStyle fontStyle) { FontStyle = fontStyle; }

    public TextStyle(FontStyle fontStyle, Color foregroundColor) : this(fontStyle) { ForegroundColor = foregroundColor; }

    public FontStyle FontStyle { get; }

    public Color ForegroundColor { get; }
  }
}
