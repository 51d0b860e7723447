// Stand-in for Actipro's range of a text snapshot.
namespace ActiproSoftware.Text
{
  /// <summary>
  /// StartPosition is computed from the snapshot at each read.
  /// </summary>
  public class TextSnapshotRange
  {
    public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange)
    {
      Snapshot = snapshot;
      TextRange = textRange;
    }

    public ITextSnapshot Snapshot { get; }

    public TextRange TextRange { get; }

    public int StartOffset => TextRange.StartOffset;

    public int EndOffset => TextRange.EndOffset;

    public TextPosition StartPosition => Snapshot.OffsetToPosition(StartOffset);
  }
}
