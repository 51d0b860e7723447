// Stand-in for the platform's text-control action Up_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Up_Selection")]
  public class TextControl_Up_Selection : TextControlActionBase
  {
    public TextControl_Up_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
