// Stand-in for the platform's insert point: the action's items go last into the group.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public interface IInsertLast<TGroup> where TGroup : IAction
  {
  }
}
