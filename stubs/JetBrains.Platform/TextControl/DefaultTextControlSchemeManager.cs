// Stand-in for the platform's keeper of the default look of text controls.
using JetBrains.Application;

namespace JetBrains.TextControl
{
  [ShellComponent]
  public class DefaultTextControlSchemeManager
  {
  }
}
