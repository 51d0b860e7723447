// Stand-in for the platform's text style.
using System.Drawing;
using JetBrains.Annotations;

namespace JetBrains.UI.RichText
{
  public class TextStyle
  {
    public static readonly TextStyle Default = new TextStyle(FontStyle.Regular);

    public TextStyle(FontStyle fontStyle) { FontStyle = fontStyle; }

    public TextStyle(FontStyle fontStyle, Color foregroundColor) : this(fontStyle) { ForegroundColor = foregroundColor; }

    [NotNull] public static TextStyle FromForeColor(Color foregroundColor) => new TextStyle(FontStyle.Regular, foregroundColor);

    public FontStyle FontStyle { get; }

    public Color ForegroundColor { get; }
  }
}
