// Stand-in for the platform's text-control action End.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.End")]
  public class TextControl_End : TextControlActionBase
  {
    public TextControl_End(ITextControlActionExecuter executer) : base(executer) { }
  }
}
