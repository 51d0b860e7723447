// Stand-in for the platform's text-control action WordDeleteToStart.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.WordDeleteToStart")]
  public class TextControl_WordDeleteToStart : TextControlActionBase
  {
    public TextControl_WordDeleteToStart(ITextControlActionExecuter executer) : base(executer) { }
  }
}
