/*
 * Registers as a shell component an InitActionSystemAdapter whose Init override is empty, so
 * calling Init runs none of the base class's Init logic.
 */
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.TextControl.Actions.Adapters;

namespace JetBrains.DotPeek.Hacks
{
  [ShellComponent]
  public class DotPeekInitActionSystemAdapter : InitActionSystemAdapter
  {
    public DotPeekInitActionSystemAdapter(IActionManager actionManager, IShortcutManager shortcutManager)
      : base(actionManager, shortcutManager)
    {
    }

    protected override void Init() { /* intentionally empty */ }
  }
}
