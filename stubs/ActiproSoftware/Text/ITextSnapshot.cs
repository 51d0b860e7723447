// Stand-in for Actipro's text snapshot: the text of a document at one version.
namespace ActiproSoftware.Text
{
  public interface ITextSnapshot
  {
    ITextDocument Document { get; }

    string Text { get; }

    int Length { get; }

    int PositionToOffset(TextPosition position);

    TextPosition OffsetToPosition(int offset);
  }
}
