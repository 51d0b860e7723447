// Stand-in for the platform's mark of a highlighter on the error stripe: where it is and its colour.
using System.Drawing;
using JetBrains.Util;

namespace JetBrains.TextControl.ErrorStripe
{
  public class ErrorStripeMarker
  {
    public ErrorStripeMarker(TextRange range, Color color, string toolTip)
    {
      Range = range;
      Color = color;
      ToolTip = toolTip;
    }

    public TextRange Range { get; }
    public Color Color { get; }
    public string ToolTip { get; }
  }
}
