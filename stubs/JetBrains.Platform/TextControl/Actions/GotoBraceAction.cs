// Stand-in for the platform's "Go to Brace" action: known by its id to the program's shortcuts.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("Go to Brace")]
  public class GotoBraceAction : IAction
  {
  }
}
