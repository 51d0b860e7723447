// Stand-in for Actipro's view of a syntax editor.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorView
  {
    SyntaxEditor SyntaxEditor { get; }
  }
}
