// Stand-in for the platform's insert point: the action's items go into the group before the anchor.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public interface IInsertBefore<TGroup, TAnchor> where TGroup : IAction where TAnchor : IAction
  {
  }
}
