// Stand-in for the platform's "Previous Member" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Core.NextPreviousMember
{
  [Action("Previous Member")]
  public class GotoPrevMemberAction : IAction
  {
  }
}
