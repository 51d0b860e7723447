/*
 * Declares a lookup that takes a text position and the snapshot it belongs to, and returns a
 * SyntaxEditorHint, which may be null.
 */
using JetBrains.Annotations;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.Standalone.TextControl.Services.QuickInfo;
using JetBrains.Util;

namespace JetBrains.Standalone.TextControl
{
  public interface ISyntaxEditorHintContainer
  {
    [CanBeNull]
    SyntaxEditorHint GetHint(ActiproSoftware.Text.TextPosition textPosition, ActiproSoftware.Text.ITextSnapshot snapshot);
  }
}
