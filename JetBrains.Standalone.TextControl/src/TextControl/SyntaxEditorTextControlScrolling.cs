using JetBrains.Application.Threading;
using JetBrains.TextControl;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The scrolling of a text control is that of its editor view, which scrolls itself to the caret.
  /// </summary>
  internal class SyntaxEditorTextControlScrolling : ITextControlScrolling
  {
    private readonly SyntaxEditorTextControl myTextControl;
    private readonly IShellLocks myLocks;

    public SyntaxEditorTextControlScrolling(SyntaxEditorTextControl textControl, IShellLocks locks)
    {
      myTextControl = textControl;
      myLocks = locks;
    }
  }
}
