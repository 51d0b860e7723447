using System;
using JetBrains.TextControl;
using JetBrains.TextControl.Coords;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The editor is fed the document's text, so a document offset is the same offset in the editor; it is only
  /// kept inside the editor's text.
  /// </summary>
  internal class SyntaxEditorTextControlCoordinateConversion : ITextControlCoordinateConversion
  {
    private readonly SyntaxEditorTextControl myTextControl;

    public SyntaxEditorTextControlCoordinateConversion(SyntaxEditorTextControl textControl)
    {
      myTextControl = textControl;
    }

    public ITextControl TextControl
    {
      get { return myTextControl; }
    }

    public TextControlPos FromDocOffset(int docOffset)
    {
      var length = myTextControl.SyntaxEditor.Document.CurrentSnapshot.Length;
      return new TextControlPos(myTextControl.Document, Math.Max(0, Math.Min(docOffset, length)));
    }
  }
}
