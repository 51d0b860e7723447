// Stand-in for the platform's shortcut registry: the shortcuts of each action in each scheme.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Util;

namespace JetBrains.Application.UI.ActionsRevised.Shortcuts
{
  public interface IActionShortcuts
  {
    ShortcutScheme CurrentScheme { get; }

    void SelectShortcutScheme(ShortcutScheme scheme);

    void AddShortcut(ShortcutScheme scheme, [NotNull] IActionDefWithId action, ShortcutScope scope, [NotNull] ActionShortcut shortcut);

    void RemoveShortcut(ShortcutScheme scheme, [NotNull] IActionDefWithId action, ShortcutScope scope, [NotNull] ActionShortcut shortcut);

    /// <summary>The action's shortcuts in the current scheme.</summary>
    [NotNull] IList<Pair<ActionShortcut, ShortcutScope>> GetShortcutsWithScopes([NotNull] IActionDefWithId action);

    /// <summary>The action's shortcuts in the current scheme.</summary>
    [NotNull] IList<Pair<ActionShortcut, ShortcutScope>> GetDefinedShortcutsWithScopes([NotNull] IActionDefWithId action);
  }
}
