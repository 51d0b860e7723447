// Stand-in for the platform's text-control action Left.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Left")]
  public class TextControl_Left : TextControlActionBase
  {
    public TextControl_Left(ITextControlActionExecuter executer) : base(executer) { }
  }
}
