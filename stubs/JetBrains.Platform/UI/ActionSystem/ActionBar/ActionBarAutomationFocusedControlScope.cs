// Stand-in for the platform's toolbar of an action group, as the content of a presenter: a WPF toolbar of the group's
// children, run in the data context of the focused control.
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public class ActionBarAutomationFocusedControlScope : ToolBar
  {
    public ActionBarAutomationFocusedControlScope([NotNull] IActionBarManager actionBarManager, [NotNull] string actionId)
    {
      ActionBarItems.AddToolBarItems(actionBarManager, this, actionId, () => actionBarManager.ActionManager.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
    }
  }
}
