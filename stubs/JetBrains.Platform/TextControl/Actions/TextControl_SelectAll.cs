// Stand-in for the platform's text-control action SelectAll.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.SelectAll", "Select All")]
  public class TextControl_SelectAll : TextControlActionBase
  {
    public TextControl_SelectAll(ITextControlActionExecuter executer) : base(executer) { }
  }
}
