// Stand-in for the platform's "Next Member" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Core.NextPreviousMember
{
  [Action("Next Member")]
  public class GotoNextMemberAction : IAction
  {
  }
}
