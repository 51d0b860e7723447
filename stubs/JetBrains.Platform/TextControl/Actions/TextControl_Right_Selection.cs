// Stand-in for the platform's text-control action Right_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Right_Selection")]
  public class TextControl_Right_Selection : TextControlActionBase
  {
    public TextControl_Right_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
