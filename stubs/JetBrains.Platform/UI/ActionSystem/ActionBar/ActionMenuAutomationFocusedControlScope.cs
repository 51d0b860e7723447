// Stand-in for the platform's main menu of an action group, as the content of a presenter.
using JetBrains.Annotations;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public class ActionMenuAutomationFocusedControlScope
  {
    public ActionMenuAutomationFocusedControlScope([NotNull] IActionBarManager actionBarManager, [NotNull] string actionId) { }
  }
}
