// Stand-in for the platform's main menu of an action group, as the content of a presenter: a WPF menu of the group's actions.
using JetBrains.Annotations;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public class ActionMenuAutomationFocusedControlScope
  {
    public ActionMenuAutomationFocusedControlScope([NotNull] IActionBarManager actionBarManager, [NotNull] string actionId)
    {
      ActionBarManager = actionBarManager;
      ActionId = actionId;
    }

    [NotNull] public IActionBarManager ActionBarManager { get; }
    [NotNull] public string ActionId { get; }
  }
}
