// Stand-in for the platform's text-control action Cut.
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  [Action("TextControl.Cut", "Cut")]
  public class TextControl_Cut : TextControlActionBase
  {
    public TextControl_Cut(ITextControlActionExecuter executer) : base(executer) { }
  }
}
