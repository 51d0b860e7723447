/*
 * Declares a container of tags of type T that yields a never-null sequence of tag snapshot ranges
 * for a requested text snapshot range.
 */
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl
{
  public interface IRangeableActiproTagContainer<T>
    where T : ITag
  {
    [NotNull]
    IEnumerable<TagSnapshotRange<T>> GetBySnapshotRange([NotNull] TextSnapshotRange requestedSnapshotRange);
  }
}
