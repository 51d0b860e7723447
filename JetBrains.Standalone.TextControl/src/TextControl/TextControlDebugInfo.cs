using System.Windows;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// Kept in the Tag of a text control's element, so that a log of the visual tree names the document that the
  /// editor shows; logs the focus changes of that editor.
  /// </summary>
  public class TextControlDebugInfo
  {
    private readonly string myMoniker;
    private readonly FrameworkElement myElement;

    public TextControlDebugInfo(string moniker, FrameworkElement element)
    {
      myMoniker = moniker;
      myElement = element;
    }

    /// <summary>
    /// Logs whether the editor has the keyboard focus now, and whether it is the text control of the selection.
    /// </summary>
    public void LogFocusState(bool isKeyboardFocusWithin, FrameworkElement selectedTextControlElement)
    {
      Logger.LogMessage(LoggingLevel.VERBOSE, "Text control {0}: focused {1}, the selected text control {2}",
        myMoniker, isKeyboardFocusWithin, selectedTextControlElement == myElement);
    }

    public override string ToString()
    {
      return "Document " + myMoniker;
    }
  }
}
