// Stand-in for the platform's text attributes of a highlighter: colours and effect.
using System.Drawing;
using JetBrains.UI.Components.Fonts;

namespace JetBrains.TextControl.DocumentMarkup
{
  public class TextAttributes
  {
    public TextAttributes(Color color, Color backgroundColor, Effect effect)
    {
      Color = color;
      BackgroundColor = backgroundColor;
      Effect = effect;
    }

    public TextAttributes(FontAttributes fontAttributes, Color color, Color backgroundColor, Effect effect) : this(color, backgroundColor, effect)
    {
      FontAttributes = fontAttributes;
    }

    public FontAttributes FontAttributes { get; }

    public Color Color { get; }

    public Color BackgroundColor { get; }

    public Effect Effect { get; }
  }
}
