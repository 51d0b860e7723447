// Stand-in for the platform's separator: a divider between a group's items.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public sealed class Separator : IAction
  {
  }
}
