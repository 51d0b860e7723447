// Stand-in for the platform's caret of a text control.
using JetBrains.DataFlow;

namespace JetBrains.TextControl
{
  public interface ITextControlCaret
  {
    IProperty<TextControlPos> Position { get; }

    TextControlPos PositionValue { get; }

    void MoveTo(TextControlPos pos, CaretVisualPlacement placement);
  }
}
