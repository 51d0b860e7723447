// Stand-in for the platform's insert point: the action's items go first into the group.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public interface IInsertFirst<TGroup> where TGroup : IAction
  {
  }
}
