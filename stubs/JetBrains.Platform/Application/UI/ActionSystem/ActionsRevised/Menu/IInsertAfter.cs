// Stand-in for the platform's insert point: the action's items go into the group after the anchor.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public interface IInsertAfter<TGroup, TAnchor> where TGroup : IAction where TAnchor : IAction
  {
  }
}
