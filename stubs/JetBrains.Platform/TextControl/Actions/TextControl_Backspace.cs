// Stand-in for the platform's text-control action Backspace.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Backspace")]
  public class TextControl_Backspace : TextControlActionBase
  {
    public TextControl_Backspace(ITextControlActionExecuter executer) : base(executer) { }
  }
}
