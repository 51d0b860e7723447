// Stand-in for the platform's text-control action PrevWord_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.PrevWord_Selection")]
  public class TextControl_PrevWord_Selection : TextControlActionBase
  {
    public TextControl_PrevWord_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
