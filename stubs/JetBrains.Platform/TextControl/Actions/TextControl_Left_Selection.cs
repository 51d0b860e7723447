// Stand-in for the platform's text-control action Left_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Left_Selection")]
  public class TextControl_Left_Selection : TextControlActionBase
  {
    public TextControl_Left_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
