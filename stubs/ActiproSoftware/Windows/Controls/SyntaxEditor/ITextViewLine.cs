// Stand-in for Actipro's laid-out line of an editor view.
using System.Windows;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface ITextViewLine
  {
    TextPositionRange PositionRange { get; }

    TextViewLineVisibility Visibility { get; }

    Rect Bounds { get; }
  }
}
