// Stand-in for the platform's "Next Location" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.IDE.ResultList.Actions
{
  [Action("Next Location")]
  public class ResultList_GoToNextLocationAction : IAction
  {
  }
}
