// Stand-in for the platform's action: a menu item, button or group; a group's constructor parameters are its items.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  public interface IAction
  {
  }
}
