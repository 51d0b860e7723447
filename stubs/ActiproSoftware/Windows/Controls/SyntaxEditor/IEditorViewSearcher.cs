// Stand-in for Actipro's searcher of an editor view.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorViewSearcher
  {
    IEditorSearchResultSet FindNext(IEditorSearchOptions options);
  }
}
