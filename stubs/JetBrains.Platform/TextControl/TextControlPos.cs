// Stand-in for the platform's position in a text control: a document offset, read as document or visual line and column (the stand-in's text control shows each document line as one line).
using JetBrains.DocumentModel;
using JetBrains.Util.dataStructures.TypedIntrinsics;

namespace JetBrains.TextControl
{
  public struct TextControlPos
  {
    private readonly IDocument myDocument;

    public TextControlPos(IDocument document, int offset)
    {
      myDocument = document;
      Offset = offset;
    }

    public int Offset { get; }

    public DocumentCoords ToDocLineColumn() => myDocument.GetCoordsByOffset(Offset);

    public TextControlLineColumn ToTextControlLineColumn()
    {
      var coords = ToDocLineColumn();
      return new TextControlLineColumn((Int32<TextControlLine>) (int) coords.Line, (Int32<TextControlColumn>) (int) coords.Column);
    }
  }
}
