// Stand-in for Actipro's search panel of a syntax editor (plain).
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives
{
  public class EditorSearchView : Control
  {
    public bool IsModeToolBarVisible { get; set; }
    public SyntaxEditor SyntaxEditor { get; set; }
    public IEditorSearchOptions SearchOptions { get; } = new EditorSearchOptions();

    public void FocusFindWhatTextBox() => Focus();
  }
}
