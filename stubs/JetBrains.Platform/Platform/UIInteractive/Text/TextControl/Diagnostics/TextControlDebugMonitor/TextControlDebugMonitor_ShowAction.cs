// Stand-in for the platform's "Text Control Debug Monitor" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Platform.UIInteractive.Text.TextControl.Diagnostics.TextControlDebugMonitor
{
  [Action("Text Control Debug Monitor")]
  public class TextControlDebugMonitor_ShowAction : IAction
  {
  }
}
