// Stand-in for Actipro's text position: a zero-based line and character.
namespace ActiproSoftware.Text
{
  public struct TextPosition
  {
    public TextPosition(int line, int character)
    {
      Line = line;
      Character = character;
    }

    public int Line { get; }

    public int Character { get; }
  }
}
