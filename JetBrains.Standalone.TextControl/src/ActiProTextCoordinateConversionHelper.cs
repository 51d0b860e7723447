using System;
using ActiproSoftware.Text;
using JetBrains.Annotations;
using JetBrains.DocumentModel;
using TextRange = JetBrains.Util.TextRange;

namespace JetBrains.Standalone.TextControl
{
  /// <summary>
  /// Converts between document ranges and the editor's snapshot coordinates. The editor is fed the
  /// document's text, so an offset in one is the same offset in the other; it is only kept inside the
  /// snapshot.
  /// </summary>
  public static class ActiProTextCoordinateConversionHelper
  {
    public static TextRange ToDocumentTextRange(TextPosition position, [NotNull] ITextSnapshot snapshot, [NotNull] IDocument document)
    {
      return new TextRange(snapshot.PositionToOffset(position));
    }

    public static TextRange ToDocumentTextRange([NotNull] this TextSnapshotRange snapshotRange, [NotNull] IDocument document)
    {
      return new TextRange(snapshotRange.StartOffset, snapshotRange.EndOffset);
    }

    public static ActiproSoftware.Text.TextRange ToActiproTextRange(TextRange range, [NotNull] IDocument document, [NotNull] ITextSnapshot snapshot)
    {
      return new ActiproSoftware.Text.TextRange(Math.Min(range.StartOffset, snapshot.Length), Math.Min(range.EndOffset, snapshot.Length));
    }

    [NotNull]
    public static TextSnapshotRange ToActiproTextSnapshotRange(TextRange range, [NotNull] IDocument document, [NotNull] ITextSnapshot snapshot)
    {
      return new TextSnapshotRange(snapshot, ToActiproTextRange(range, document, snapshot));
    }
  }
}
