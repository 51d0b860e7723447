// Stand-in for Actipro's text range: a pair of offsets.
namespace ActiproSoftware.Text
{
  public struct TextRange
  {
    public TextRange(int startOffset, int endOffset)
    {
      StartOffset = startOffset;
      EndOffset = endOffset;
    }

    public int StartOffset { get; }

    public int EndOffset { get; }
  }
}
