// Stand-in for the platform's text style.
using System.Drawing;

namespace JetBrains.UI.RichText
{
  public class TextStyle
  {
    public static readonly TextStyle Default = new TextStyle(FontStyle.Regular);

    public TextStyle(FontStyle fontStyle) { FontStyle = fontStyle; }

    public FontStyle FontStyle { get; }
  }
}
