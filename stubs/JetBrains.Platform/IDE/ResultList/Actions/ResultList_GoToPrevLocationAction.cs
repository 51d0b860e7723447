// Stand-in for the platform's "Previous Location" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.IDE.ResultList.Actions
{
  [Action("Previous Location")]
  public class ResultList_GoToPrevLocationAction : IAction
  {
  }
}
