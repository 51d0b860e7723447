// Stand-in for Actipro's selection of an editor view.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorViewSelection
  {
    int StartOffset { get; }
    int EndOffset { get; }
    TextPosition CaretPosition { get; set; }
    int CaretOffset { get; set; }
    void SelectRange(int startOffset, int length);
    void SelectWord();
  }
}
