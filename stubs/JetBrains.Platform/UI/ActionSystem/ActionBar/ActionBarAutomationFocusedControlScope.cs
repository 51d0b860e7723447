// Stand-in for the platform's toolbar of an action group, as the content of a presenter.
using JetBrains.Annotations;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public class ActionBarAutomationFocusedControlScope
  {
    public ActionBarAutomationFocusedControlScope([NotNull] IActionBarManager actionBarManager, [NotNull] string actionId) { }
  }
}
