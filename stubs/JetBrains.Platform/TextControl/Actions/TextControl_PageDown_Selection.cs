// Stand-in for the platform's text-control action PageDown_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.PageDown_Selection")]
  public class TextControl_PageDown_Selection : TextControlActionBase
  {
    public TextControl_PageDown_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
