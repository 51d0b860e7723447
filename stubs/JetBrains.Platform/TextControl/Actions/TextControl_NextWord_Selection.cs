// Stand-in for the platform's text-control action NextWord_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.NextWord_Selection")]
  public class TextControl_NextWord_Selection : TextControlActionBase
  {
    public TextControl_NextWord_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
