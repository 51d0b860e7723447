// Stand-in for the platform's text-control action End_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.End_Selection")]
  public class TextControl_End_Selection : TextControlActionBase
  {
    public TextControl_End_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
