// Stand-in for the platform's text-control action DocumentHome.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.DocumentHome")]
  public class TextControl_DocumentHome : TextControlActionBase
  {
    public TextControl_DocumentHome(ITextControlActionExecuter executer) : base(executer) { }
  }
}
