// Stand-in for the platform's text-control action Down_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Down_Selection")]
  public class TextControl_Down_Selection : TextControlActionBase
  {
    public TextControl_Down_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
