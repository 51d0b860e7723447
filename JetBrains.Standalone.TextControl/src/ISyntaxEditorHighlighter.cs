/*
 * Declares a disposable highlighter that reports an integer layer, together with one
 * classification tag snapshot range and one adornment tag snapshot range.
 */
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using JetBrains.Annotations;
using JetBrains.Standalone.TextControl.Services.Highlightings;

namespace JetBrains.Standalone.TextControl
{
  [PublicAPI]
  public interface ISyntaxEditorHighlighter : IDisposable
  {
    int Layer { get; }

    TagSnapshotRange<IClassificationTag> ClassificationTagSnapshotRange { get; }
    TagSnapshotRange<ICustomAdornmentTag> AdornmentTagSnapshotRange { get; }
  }
}
