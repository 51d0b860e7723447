// Stand-in for Actipro's options of a search in an editor.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public class EditorSearchOptions : IEditorSearchOptions
  {
    public string FindText { get; set; } = "";
    public bool SearchUp { get; set; }
    public EditorSearchScope Scope { get; set; }
  }
}
