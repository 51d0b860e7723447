// Stand-in for the platform's text-control action PageDown.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.PageDown")]
  public class TextControl_PageDown : TextControlActionBase
  {
    public TextControl_PageDown(ITextControlActionExecuter executer) : base(executer) { }
  }
}
