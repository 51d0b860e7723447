// Stand-in for the platform's shortcut manager of the older action API: the scheme of the action manager's shortcuts.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.ActionManagement
{
  [ShellComponent]
  public class ShortcutManager : IShortcutManager
  {
    private readonly IActionManager myActionManager;

    public ShortcutManager([NotNull] IActionManager actionManager) { myActionManager = actionManager; }

    public ShortcutScheme CurrentScheme => myActionManager.Shortcuts.CurrentScheme;
  }
}
