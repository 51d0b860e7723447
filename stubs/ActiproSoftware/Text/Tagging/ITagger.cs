// Stand-in for Actipro's source of the tags that an editor shows over a range.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Tagging
{
  public interface ITagger<T> where T : ITag
  {
    IEnumerable<TagSnapshotRange<T>> GetTags(TextSnapshotRange snapshotRange);

    event EventHandler<TagsChangedEventArgs> TagsChanged;
  }
}
