/*
 * Declares a disposable item with optional classification and adornment taggers, and non-null tag
 * snapshot ranges for the matching classification and adornment tag types.
 */
using System;
using ActiproSoftware.Text.Tagging;
using JetBrains.Annotations;
using JetBrains.Standalone.TextControl.Services.Highlightings;

namespace JetBrains.Standalone.TextControl
{
  [PublicAPI]
  public interface IActiProGroupingItem : IDisposable
  {
    [CanBeNull] IRangeableTagger<IClassificationTag> ClassificationTagger { get; }
    [CanBeNull] IRangeableTagger<ICustomAdornmentTag> AdornmentTagger { get; }

    [NotNull] TagSnapshotRange<IClassificationTag> ClassificationTagRange { get; }
    [NotNull] TagSnapshotRange<ICustomAdornmentTag> AdornmentTagRange { get; }
  }
}
