// Stand-in for the platform's text-control action PageUp_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.PageUp_Selection")]
  public class TextControl_PageUp_Selection : TextControlActionBase
  {
    public TextControl_PageUp_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
