// Stand-in for the platform's adapter that joins the text control's actions to the action system when it is created.
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.TextControl.Actions.Adapters
{
  public abstract class InitActionSystemAdapter
  {
    protected InitActionSystemAdapter([NotNull] IActionManager actionManager, [NotNull] IShortcutManager shortcutManager)
    {
      Init();
    }

    protected abstract void Init();
  }
}
