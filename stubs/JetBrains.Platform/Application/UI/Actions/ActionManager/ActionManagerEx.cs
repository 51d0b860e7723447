// Stand-in for the platform's action manager helpers.
using System.Linq;
using System.Windows.Forms;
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

    /// <summary>Runs the action whose shortcut in the current scheme is the key (a one-key shortcut), when its Update allows it.</summary>
    public static bool ExecuteShortcut([NotNull] this IActionManager actionManager, Keys keys, bool isKeyDown)
    {
      var manager = actionManager as ActionManager;
      var shortcuts = actionManager.Shortcuts as ActionShortcuts;
      if (manager == null || shortcuts == null) return false;
      var def = actionManager.Defs.GetAllActionDefs().OfType<ActionDef>()
        .FirstOrDefault(d => shortcuts.GetShortcutsWithScopes(d).Any(pair => pair.First.Text == GetStrokeText(keys)));
      return def != null && manager.ExecuteActionIfAvailable(def, actionManager.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
    }

    /// <summary>The text of a stroke as shortcuts are written: "Control+Alt+Shift+F".</summary>
    [NotNull]
    public static string GetStrokeText(Keys keys)
    {
      var text = "";
      if ((keys & Keys.Control) != 0) text += "Control+";
      if ((keys & Keys.Alt) != 0) text += "Alt+";
      if ((keys & Keys.Shift) != 0) text += "Shift+";
      return text + (keys & Keys.KeyCode);
    }
  }
}
