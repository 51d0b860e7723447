// Stand-in for the platform's line arithmetic of a document, computed from its text.
using System;
using JetBrains.Util.dataStructures.TypedIntrinsics;

namespace JetBrains.DocumentModel
{
  public static class DocumentEx
  {
    /// <summary>Lines end at "\n"; an empty text has one line.</summary>
    public static Int32<DocLine> GetLineCount(this IDocument document)
    {
      var text = document.GetText();
      var count = 1;
      foreach (var c in text) if (c == '\n') count++;
      return (Int32<DocLine>) count;
    }

    public static DocumentCoords GetCoordsByOffset(this IDocument document, int offset)
    {
      var text = document.GetText();
      if (offset < 0 || offset > text.Length) throw new ArgumentOutOfRangeException(nameof(offset));
      int line = 0, lineStart = 0;
    for (var i = 0; i < offset; i++)
      if (text[i] == '\n') { line++; lineStart = i + 1; }
    return new DocumentCoords((Int32<DocLine>) line, (Int32<DocColumn>) (offset - lineStart));
    }

    /// <summary>A column past the end of its line stays at the line's end.</summary>
    public static int GetOffsetByCoords(this IDocument document, DocumentCoords coords)
    {
      var text = document.GetText();
      var lineStart = 0;
      for (var line = 0; line < (int) coords.Line; line++)
      {
        var end = text.IndexOf('\n', lineStart);
        if (end < 0) throw new ArgumentOutOfRangeException(nameof(coords));
        lineStart = end + 1;
      }
      var lineEnd = text.IndexOf('\n', lineStart);
      if (lineEnd < 0) lineEnd = text.Length;
      return Math.Min(lineStart + (int) coords.Column, lineEnd);
    }
  }
}
