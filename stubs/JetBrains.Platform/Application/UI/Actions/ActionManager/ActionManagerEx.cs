// Stand-in for the platform's action manager helpers.
using System;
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
        .FirstOrDefault(d => shortcuts.GetShortcutsWithScopes(d).Any(pair => ParseKeys(pair.First.Text) == keys));
      return def != null && manager.ExecuteActionIfAvailable(def, actionManager.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
    }

    /// <summary>"Control+Shift+F" as keys; null for a chord of two keys ("Control+M O") or a name that is no key.</summary>
    private static Keys? ParseKeys([NotNull] string text)
    {
      if (text.Contains(" ")) return null;
      var keys = Keys.None;
      foreach (var part in text.Split('+'))
      {
        if (part == "Control") keys |= Keys.Control;
        else if (part == "Shift") keys |= Keys.Shift;
        else if (part == "Alt") keys |= Keys.Alt;
        else if (Enum.TryParse(part, true, out Keys key)) keys |= key;
        else return null;
      }
      return keys;
    }
  }
}
