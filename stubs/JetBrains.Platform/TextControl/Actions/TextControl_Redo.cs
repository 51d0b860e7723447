// Stand-in for the platform's text-control action Redo.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Redo")]
  public class TextControl_Redo : TextControlActionBase
  {
    public TextControl_Redo(ITextControlActionExecuter executer) : base(executer) { }
  }
}
