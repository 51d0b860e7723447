// Stand-in for the platform's text-control action Up.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Up")]
  public class TextControl_Up : TextControlActionBase
  {
    public TextControl_Up(ITextControlActionExecuter executer) : base(executer) { }
  }
}
