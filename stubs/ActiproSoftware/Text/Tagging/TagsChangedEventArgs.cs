// Stand-in for Actipro's news that the tags over a range changed.
using System;

namespace ActiproSoftware.Text.Tagging
{
  public class TagsChangedEventArgs : EventArgs
  {
    public TagsChangedEventArgs(TextSnapshotRange snapshotRange) { SnapshotRange = snapshotRange; }

    public TextSnapshotRange SnapshotRange { get; }
  }
}
