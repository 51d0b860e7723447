// Stand-in for Actipro's news of a search done in an editor view.
using System;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public class EditorViewSearchEventArgs : EventArgs
  {
    public EditorViewSearchEventArgs(IEditorView view, IEditorSearchResultSet resultSet)
    {
      View = view;
      ResultSet = resultSet;
    }

    public IEditorView View { get; }
    public IEditorSearchResultSet ResultSet { get; }
  }
}
