// Stand-in for Actipro's highlighting style.
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
  public class HighlightingStyle : IHighlightingStyle
  {
    public HighlightingStyle(Brush foreground) : this(foreground, null) { }

    public HighlightingStyle(Brush foreground, Brush background)
    {
      Foreground = foreground;
      Background = background;
    }

    public Brush Foreground { get; }

    public Brush Background { get; }
  }
}
