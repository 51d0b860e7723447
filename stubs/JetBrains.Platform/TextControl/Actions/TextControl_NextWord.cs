// Stand-in for the platform's text-control action NextWord.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.NextWord")]
  public class TextControl_NextWord : TextControlActionBase
  {
    public TextControl_NextWord(ITextControlActionExecuter executer) : base(executer) { }
  }
}
