// Stand-in for the platform's shortcut parsing: "Control+Shift+O" becomes a shortcut written as the shortcut manager writes key strokes.
using System;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;

namespace JetBrains.Application.Shortcuts.ShortcutManager
{
  public static class ShortcutUtil
  {
    /// <summary>Throws on a part that names no key.</summary>
    [NotNull]
    public static ActionShortcut ParseKeyboardShortcut([NotNull] string text)
    {
      var keys = text.Split('+').Select(part => part == "Control" ? Keys.Control : part == "Alt" ? Keys.Alt : part == "Shift" ? Keys.Shift : (Keys) Enum.Parse(typeof(Keys), part))
        .Aggregate(Keys.None, (all, key) => all | key);
      return new ActionShortcut(ActionManagerEx.GetStrokeText(keys));
    }
  }
}
