// Stand-in for the platform's "Data Sharing" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.ActionSystem.Actions
{
  [Action("Data Sharing")]
  public class ShowDataSharingOptionsAction : IAction
  {
  }
}
