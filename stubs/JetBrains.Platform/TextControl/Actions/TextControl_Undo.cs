// Stand-in for the platform's text-control action Undo.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Undo")]
  public class TextControl_Undo : TextControlActionBase
  {
    public TextControl_Undo(ITextControlActionExecuter executer) : base(executer) { }
  }
}
