// Stand-in for the platform's text-control action Home_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Home_Selection")]
  public class TextControl_Home_Selection : TextControlActionBase
  {
    public TextControl_Home_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
