// Stand-in for Actipro's selection of an editor view: a caret offset and an anchor in the editor's current text.
using System;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  internal class EditorViewSelection : IEditorViewSelection
  {
    private readonly SyntaxEditor mySyntaxEditor;
    private int myAnchor;
    private int myCaret;

    public EditorViewSelection(SyntaxEditor syntaxEditor) { mySyntaxEditor = syntaxEditor; }

    private ITextSnapshot Snapshot => mySyntaxEditor.Document.CurrentSnapshot;

    public int StartOffset => Math.Min(Clamp(myAnchor), Clamp(myCaret));
    public int EndOffset => Math.Max(Clamp(myAnchor), Clamp(myCaret));

    public int CaretOffset
    {
      get => Clamp(myCaret);
      set => myAnchor = myCaret = Clamp(value);
    }

    public TextPosition CaretPosition
    {
      get => Snapshot.OffsetToPosition(CaretOffset);
      set => CaretOffset = Snapshot.PositionToOffset(value);
    }

    public void SelectRange(int startOffset, int length)
    {
      myAnchor = Clamp(startOffset);
      myCaret = Clamp(startOffset + length);
    }

    public void SelectWord()
    {
      int start, end;
      FindWord(Snapshot.Text, CaretOffset, out start, out end);
      SelectRange(start, end - start);
    }

    private int Clamp(int offset) => Math.Max(0, Math.Min(offset, Snapshot.Length));

    /// <summary>The letters, digits and underscores around the offset; an empty range when there are none.</summary>
    internal static void FindWord(string text, int offset, out int start, out int end)
    {
      start = end = Math.Max(0, Math.Min(offset, text.Length));
      while (start > 0 && IsWordChar(text[start - 1])) start--;
      while (end < text.Length && IsWordChar(text[end])) end++;
    }

    private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';
  }
}
