// Stand-in for the platform's text-control action DocumentHome_Selection.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.DocumentHome_Selection")]
  public class TextControl_DocumentHome_Selection : TextControlActionBase
  {
    public TextControl_DocumentHome_Selection(ITextControlActionExecuter executer) : base(executer) { }
  }
}
