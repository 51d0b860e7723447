/*
 * Declares a settable boolean for highlighting the current line, paired with a change event.
 */
using System;

namespace JetBrains.Standalone.TextControl.Services.HighlightCurrentLine
{
  public interface ICurrentLineHighlighter
  {
    bool HighlightCurrentLine { get; set; }

    event EventHandler HighlightCurrentLineChanged;
  }
}
