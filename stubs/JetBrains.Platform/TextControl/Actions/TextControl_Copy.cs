// Stand-in for the platform's text-control action Copy.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Copy", "Copy")]
  public class TextControl_Copy : TextControlActionBase
  {
    public TextControl_Copy(ITextControlActionExecuter executer) : base(executer) { }
  }
}
