// Stand-in for the platform's text-control action Tab.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Tab")]
  public class TextControl_Tab : TextControlActionBase
  {
    public TextControl_Tab(ITextControlActionExecuter executer) : base(executer) { }
  }
}
