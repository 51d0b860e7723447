using JetBrains.Application.Threading;
using JetBrains.TextControl;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The selection of a text control is that of its editor view.
  /// </summary>
  internal class SyntaxEditorTextControlSelection : ITextControlSelection
  {
    private readonly SyntaxEditorTextControl myTextControl;
    private readonly IShellLocks myLocks;

    public SyntaxEditorTextControlSelection(SyntaxEditorTextControl textControl, IShellLocks locks)
    {
      myTextControl = textControl;
      myLocks = locks;
    }
  }
}
