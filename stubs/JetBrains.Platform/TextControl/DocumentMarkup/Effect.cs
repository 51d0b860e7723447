// Stand-in for the platform's effect of a highlighter (underline, wave, border …) and its colours.
using System.Drawing;

namespace JetBrains.TextControl.DocumentMarkup
{
  public class Effect
  {
    public static readonly Effect EMPTY = new Effect(EffectType.NONE, Color.Empty, Color.Empty, 0);

    public Effect(EffectType type, Color color, Color fillColor, double thickness)
    {
      Type = type;
      Color = color;
      FillColor = fillColor;
      Thickness = thickness;
    }

    public EffectType Type { get; }

    public Color Color { get; }

    public Color FillColor { get; }

    public double Thickness { get; }
  }
}
