// Stand-in for the platform's look of a text control: its attributes, read-only state and current-line highlight.
using System.Drawing;
using JetBrains.TextControl.DocumentMarkup;

namespace JetBrains.TextControl
{
  public class TextControlScheme
  {
    public TextControlScheme(TextAttributes attributes, Color caretColor, int tabSize, bool isCaretBlinking)
    {
      Attributes = attributes;
      CaretColor = caretColor;
      TabSize = tabSize;
      IsCaretBlinking = isCaretBlinking;
    }

    public TextAttributes Attributes { get; set; }
    public Color CaretColor { get; }
    public int TabSize { get; }
    public bool IsCaretBlinking { get; }
    public bool HighlightCurrentLine { get; set; }
    public bool ReadOnly { get; set; }

    public TextControlScheme Copy() => new TextControlScheme(Attributes, CaretColor, TabSize, IsCaretBlinking) { HighlightCurrentLine = HighlightCurrentLine, ReadOnly = ReadOnly };
  }
}
