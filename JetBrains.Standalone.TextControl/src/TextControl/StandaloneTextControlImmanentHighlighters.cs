using JetBrains.Application;
using JetBrains.TextControl.Impl;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The highlighters that every WinForms text control of the standalone shell shows whatever its document:
  /// none beyond the platform's own.
  /// </summary>
  [ShellComponent]
  public class StandaloneTextControlImmanentHighlighters : ITextControlImmanentHighlighters
  {
  }
}
