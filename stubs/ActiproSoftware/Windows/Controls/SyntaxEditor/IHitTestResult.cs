// Stand-in for Actipro's result of a hit test in an editor.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IHitTestResult
  {
    HitTestResultType Type { get; }
    TextPosition Position { get; }
  }
}
