// Stand-in for Actipro's range between two text positions.
namespace ActiproSoftware.Text
{
  /// <summary>
  /// Contains counts both ends as inside, comparing lines before characters.
  /// </summary>
  public struct TextPositionRange
  {
    public TextPositionRange(TextPosition start, TextPosition end)
    {
      StartPosition = start;
      EndPosition = end;
    }

    public TextPosition StartPosition { get; }
    public TextPosition EndPosition { get; }

    public bool Contains(TextPosition position)
    {
      var afterStart = position.Line > StartPosition.Line || position.Line == StartPosition.Line && position.Character >= StartPosition.Character;
      var beforeEnd = position.Line < EndPosition.Line || position.Line == EndPosition.Line && position.Character <= EndPosition.Character;
      return afterStart && beforeEnd;
    }
  }
}
