// Stand-in for the platform's action manager helpers.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  public static class ActionManagerEx
  {
    /// <summary>Runs the action of the id in the data context of the active control, when there is one and its Update allows it.</summary>
    public static bool ExecuteActionIfAvailable([NotNull] this IActionManager actionManager, [NotNull] string actionId)
    {
      var def = actionManager.Defs.TryGetActionDefById(actionId);
      var manager = actionManager as ActionManager;
      return def != null && manager != null
             && manager.ExecuteActionIfAvailable(def, actionManager.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
    }
  }
}
