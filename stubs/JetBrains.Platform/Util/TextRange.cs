// Stand-in for the platform's text range: a pair of offsets into a text.
namespace JetBrains.Util
{
  public struct TextRange
  {
    public TextRange(int startOffset, int endOffset)
    {
      StartOffset = startOffset;
      EndOffset = endOffset;
    }

    public TextRange(int offset) : this(offset, offset) { }

    /// <summary>No range: the whole text is meant.</summary>
    public static readonly TextRange InvalidRange = new TextRange(-1, -1);

    public int StartOffset { get; }

    public int EndOffset { get; }

    public int Length => EndOffset - StartOffset;

    public override string ToString() => "(" + StartOffset + "-" + EndOffset + ")";
  }
}
