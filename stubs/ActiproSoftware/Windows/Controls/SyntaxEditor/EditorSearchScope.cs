// Stand-in for Actipro's scope of a search in an editor.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public enum EditorSearchScope
  {
    Document,
    CurrentSelection
  }
}
