// Stand-in for Actipro's tag on a range of a snapshot.
namespace ActiproSoftware.Text.Tagging
{
  public class TagSnapshotRange<T> where T : ITag
  {
    public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag)
    {
      SnapshotRange = snapshotRange;
      Tag = tag;
    }

    public TextSnapshotRange SnapshotRange { get; }

    public T Tag { get; }
  }
}
