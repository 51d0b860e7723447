// Stand-in for the platform's text-control action Down.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Down")]
  public class TextControl_Down : TextControlActionBase
  {
    public TextControl_Down(ITextControlActionExecuter executer) : base(executer) { }
  }
}
