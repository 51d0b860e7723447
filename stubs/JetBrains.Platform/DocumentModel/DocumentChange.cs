// Stand-in for the platform's change of a document's text: the replaced range and the new text.
using JetBrains.Util;

namespace JetBrains.DocumentModel
{
  public class DocumentChange
  {
    public DocumentChange(IDocument document, int startOffset, int oldLength, string newText)
    {
      Document = document;
      StartOffset = startOffset;
      OldLength = oldLength;
      NewText = newText;
    }

    public IDocument Document { get; }
    public int StartOffset { get; }
    public int OldLength { get; }
    public string NewText { get; }
    public TextRange OldRange => new TextRange(StartOffset, StartOffset + OldLength);
  }
}
