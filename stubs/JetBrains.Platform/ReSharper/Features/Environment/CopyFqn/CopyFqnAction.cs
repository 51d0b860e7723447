// Stand-in for the platform's "Copy Fully-qualified Name" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Environment.CopyFqn
{
  [Action("Copy Fully-qualified Name")]
  public class CopyFqnAction : IAction
  {
  }
}
