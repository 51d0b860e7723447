using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.TextControl.Impl;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// Keeps the editor's document in step with the platform document it shows: each change of the document is
  /// told to the listener before and after the editor takes the new text.
  /// </summary>
  public class SyntaxEditorTextControlDocumentModel
  {
    private readonly IShellLocks myLocks;
    private readonly IEditorDocument myEditorDocument;
    private readonly IDocument myDocument;
    private readonly IDocumentModelChangeListener myListener;

    public SyntaxEditorTextControlDocumentModel(Lifetime lifetime, IShellLocks locks, IEditorDocument editorDocument, IDocument document,
      IDocumentModelChangeListener listener)
    {
      myLocks = locks;
      myEditorDocument = editorDocument;
      myDocument = document;
      myListener = listener;
    }

    public void DocumentChanged(DocumentChange change)
    {
      myListener.BeforeDocumentChange(change);
      // The editor is read-only for the user, not for the document it shows.
      var isReadOnly = myEditorDocument.IsReadOnly;
      myEditorDocument.IsReadOnly = false;
      myEditorDocument.SetText(myDocument.GetText());
      myEditorDocument.IsReadOnly = isReadOnly;
      myListener.OnDocumentChange(change, new RowModelChangeInfo());
    }
  }
}
