// Stand-in for the platform's text-control action PrevWord.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.PrevWord")]
  public class TextControl_PrevWord : TextControlActionBase
  {
    public TextControl_PrevWord(ITextControlActionExecuter executer) : base(executer) { }
  }
}
