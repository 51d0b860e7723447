// Stand-in for the platform's text-control action DocumentEnd_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.DocumentEnd_Selection")]
  public class TextControl_DocumentEnd_Selection : TextControlActionBase
  {
    public TextControl_DocumentEnd_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
