/*
 * Presents the editor view's caret as a platform caret: reads come straight from the editor's
 * selection. A move goes through MoveTo, which must run on the main thread and, inside one change
 * of the text control, sets the editor's caret offset, records the position in that change and
 * refreshes Position.
 */
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.TextControl;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The caret of a text control is the caret of its editor view; a move is recorded in the control's change.
  /// </summary>
  internal class SyntaxEditorTextControlCaret : ITextControlCaret
  {
    private readonly SyntaxEditorTextControl myTextControl;
    private readonly IShellLocks myLocks;
    private readonly IProperty<TextControlPos> myPosition;

    public SyntaxEditorTextControlCaret(SyntaxEditorTextControl textControl, IShellLocks locks)
    {
      myTextControl = textControl;
      myLocks = locks;
      // Starts with the caret position at construction and lives as long as the text control.
      myPosition = new Property<TextControlPos>(textControl.Lifetime, "SyntaxEditorTextControlCaret.Position", PositionValue);
    }

    public IProperty<TextControlPos> Position
    {
      get { return myPosition; }
    }

    public TextControlPos PositionValue
    {
      get { return new TextControlPos(myTextControl.Document, myTextControl.EditorView.Selection.CaretOffset); }
    }

    public void MoveTo(TextControlPos pos, CaretVisualPlacement placement)
    {
      myLocks.AssertMainThread();
      using (myTextControl.StartChange())
      {
        myTextControl.EditorView.Selection.CaretOffset = pos.Offset;
        myTextControl.CurrentChange.CaretChange = pos;
        // Set from the editor, not from pos, so Position shows the offset the editor holds.
        myPosition.Value = PositionValue;
      }
    }
  }
}
