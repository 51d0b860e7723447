/*
 * Declares a tagger over tags of type TTag: it attaches a tag container, reports changed text
 * ranges, and opens batches the caller must dispose.
 */
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.Highlightings
{
  public interface IRangeableTagger<TTag>
    where TTag : ITag
  {
    [NotNull, MustDisposeResource]
    IDisposable CreateBatch();

    void NotifyTagsChanged(TextSnapshotRange textRange);

    void AttachContainer([NotNull] IRangeableActiproTagContainer<TTag> tagContainer);
  }
}
