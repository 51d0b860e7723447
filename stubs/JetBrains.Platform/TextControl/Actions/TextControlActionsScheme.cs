// Stand-in for the platform's scheme of the text-control actions and their shortcuts.
using JetBrains.Application;

namespace JetBrains.TextControl.Actions
{
  [ShellComponent]
  public class TextControlActionsScheme
  {
  }
}
