// Stand-in for the platform's typing handlers of text controls.
using JetBrains.Application;

namespace JetBrains.TextControl
{
  [ShellComponent]
  public class TextControlTypingHandlers
  {
  }
}
