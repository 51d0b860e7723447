/*
 * Keeps one highlight-current-line flag and registers this same instance as every syntax
 * language's ICurrentLineHighlighter, so each language it was registered with sees a change to the
 * flag.
 */
using System;
using ActiproSoftware.Text;
using JetBrains.Application;
using JetBrains.Standalone.TextControl.Services.Syntax;

namespace JetBrains.Standalone.TextControl.Services.HighlightCurrentLine
{
  /// <summary>
  /// A language service: the toggle that the text control creator sets from the HighlightCurrentLine setting.
  /// </summary>
  [ShellComponent]
  public class CurrentLineHighlighter : ICurrentLineHighlighter, ISyntaxLanguageServiceProvider
  {
    private bool myHighlightCurrentLine;

    public void RegisterServices(ISyntaxLanguage syntaxLanguage)
    {
      syntaxLanguage.RegisterService<ICurrentLineHighlighter>(this);
    }

    public bool HighlightCurrentLine
    {
      get { return myHighlightCurrentLine; }
      set
      {
        myHighlightCurrentLine = value;
        // The event fires on every set, even when the value is unchanged, and the empty default
        // handler means it never needs a null check.
        HighlightCurrentLineChanged(this, EventArgs.Empty);
      }
    }

    public event EventHandler HighlightCurrentLineChanged = delegate { };
  }
}
