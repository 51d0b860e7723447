// Stand-in for the platform's "Submit Feedback" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.ActionSystem.Actions
{
  [Action("Submit Feedback")]
  public class SubmitFeedbackAction : IAction
  {
  }
}
