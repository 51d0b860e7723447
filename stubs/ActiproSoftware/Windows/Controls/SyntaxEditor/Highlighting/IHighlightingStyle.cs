// Stand-in for Actipro's highlighting style: the brushes that text of a classification is drawn with.
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
  public interface IHighlightingStyle
  {
    Brush Foreground { get; }

    Brush Background { get; }
  }
}
