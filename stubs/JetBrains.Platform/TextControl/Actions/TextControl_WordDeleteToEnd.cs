// Stand-in for the platform's text-control action WordDeleteToEnd.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.WordDeleteToEnd")]
  public class TextControl_WordDeleteToEnd : TextControlActionBase
  {
    public TextControl_WordDeleteToEnd(ITextControlActionExecuter executer) : base(executer) { }
  }
}
