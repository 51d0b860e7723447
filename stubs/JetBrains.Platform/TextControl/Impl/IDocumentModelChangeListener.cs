// Stand-in for the platform's listener that a text control's document model tells before and after each edit.
using JetBrains.DocumentModel;

namespace JetBrains.TextControl.Impl
{
  public interface IDocumentModelChangeListener
  {
    void BeforeDocumentChange(DocumentChange change);

    void OnDocumentChange(DocumentChange change, RowModelChangeInfo args);
  }
}
