// Stand-in for Actipro's news of a new layout of a view's text area.
using System;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public class TextViewTextAreaLayoutEventArgs : EventArgs
  {
    public TextViewTextAreaLayoutEventArgs(IEditorView view) { View = view; }

    public IEditorView View { get; }
  }
}
