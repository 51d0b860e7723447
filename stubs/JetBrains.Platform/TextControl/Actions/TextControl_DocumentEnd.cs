// Stand-in for the platform's text-control action DocumentEnd.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.DocumentEnd")]
  public class TextControl_DocumentEnd : TextControlActionBase
  {
    public TextControl_DocumentEnd(ITextControlActionExecuter executer) : base(executer) { }
  }
}
