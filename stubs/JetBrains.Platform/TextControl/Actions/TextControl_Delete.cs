// Stand-in for the platform's text-control action Delete.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Delete", "Delete")]
  public class TextControl_Delete : TextControlActionBase
  {
    public TextControl_Delete(ITextControlActionExecuter executer) : base(executer) { }
  }
}
