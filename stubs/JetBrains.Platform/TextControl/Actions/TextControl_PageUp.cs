// Stand-in for the platform's text-control action PageUp.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.PageUp")]
  public class TextControl_PageUp : TextControlActionBase
  {
    public TextControl_PageUp(ITextControlActionExecuter executer) : base(executer) { }
  }
}
