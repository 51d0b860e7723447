// Stand-in for Actipro's text snapshot: converts between offsets and line/character positions.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Implementation
{
  /// <summary>
  /// Records a line start after each '\n', and clamps positions that fall outside the text to the
  /// nearest line or end.
  /// </summary>
  public class TextSnapshot : ITextSnapshot
  {
    private readonly List<int> myLineStarts = new List<int> { 0 };

    public TextSnapshot(ITextDocument document, string text)
    {
      Document = document;
      Text = text;
      for (var i = 0; i < text.Length; i++)
        if (text[i] == '\n') myLineStarts.Add(i + 1);
    }

    public ITextDocument Document { get; }

    public string Text { get; }

    public int Length => Text.Length;

    public int PositionToOffset(TextPosition position)
    {
      var line = Math.Max(0, Math.Min(position.Line, myLineStarts.Count - 1));
      return Math.Min(myLineStarts[line] + position.Character, Text.Length);
    }

    public TextPosition OffsetToPosition(int offset)
    {
      var line = myLineStarts.BinarySearch(offset);
      if (line < 0) line = ~line - 1;
      return new TextPosition(line, offset - myLineStarts[line]);
    }
  }
}
