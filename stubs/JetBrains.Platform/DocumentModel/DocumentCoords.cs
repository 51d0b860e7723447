// Stand-in for the platform's line and column of a document, both from 0.
using JetBrains.Util.dataStructures.TypedIntrinsics;

namespace JetBrains.DocumentModel
{
  public struct DocumentCoords
  {
    public DocumentCoords(Int32<DocLine> line, Int32<DocColumn> column)
    {
      Line = line;
      Column = column;
    }

    public Int32<DocLine> Line { get; }
    public Int32<DocColumn> Column { get; }
  }
}
