// Stand-in for the platform's text-control action Home.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Home")]
  public class TextControl_Home : TextControlActionBase
  {
    public TextControl_Home(ITextControlActionExecuter executer) : base(executer) { }
  }
}
