// Stand-in for the platform's text-control action Right.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Right")]
  public class TextControl_Right : TextControlActionBase
  {
    public TextControl_Right(ITextControlActionExecuter executer) : base(executer) { }
  }
}
