// Stand-in for the platform's choice of where a moved caret is scrolled into view.
namespace JetBrains.TextControl
{
  public enum CaretVisualPlacement
  {
    Generic,
    DontScrollIfVisible
  }
}
