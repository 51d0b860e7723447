// Stand-in for the platform's text-control action Enter.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Enter")]
  public class TextControl_Enter : TextControlActionBase
  {
    public TextControl_Enter(ITextControlActionExecuter executer) : base(executer) { }
  }
}
