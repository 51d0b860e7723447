// Stand-in for the platform's text-control action Paste.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Paste", "Paste")]
  public class TextControl_Paste : TextControlActionBase
  {
    public TextControl_Paste(ITextControlActionExecuter executer) : base(executer) { }
  }
}
