// Stand-in for Actipro's options of a search in an editor.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorSearchOptions
  {
    string FindText { get; set; }
    bool SearchUp { get; set; }
    EditorSearchScope Scope { get; set; }
  }
}
