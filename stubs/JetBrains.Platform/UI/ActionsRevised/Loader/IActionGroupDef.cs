// Stand-in for the platform's definition of an action group: a menu of actions.
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.UI.ActionsRevised.Loader
{
  public interface IActionGroupDef : IActionDefWithId
  {
  }
}
