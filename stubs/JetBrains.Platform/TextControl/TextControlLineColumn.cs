// Stand-in for the platform's visual line and column of a text control.
using JetBrains.Util.dataStructures.TypedIntrinsics;

namespace JetBrains.TextControl
{
  public struct TextControlLineColumn
  {
    public TextControlLineColumn(Int32<TextControlLine> line, Int32<TextControlColumn> column)
    {
      Line = line;
      Column = column;
    }

    public Int32<TextControlLine> Line { get; }
    public Int32<TextControlColumn> Column { get; }
  }
}
