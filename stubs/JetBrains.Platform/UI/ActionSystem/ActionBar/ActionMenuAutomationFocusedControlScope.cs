// Stand-in for the platform's main menu of an action group, as the content of a presenter: a WPF menu of the group's
// children, run in the data context of the focused control.
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public class ActionMenuAutomationFocusedControlScope : Menu
  {
    public ActionMenuAutomationFocusedControlScope([NotNull] IActionBarManager actionBarManager, [NotNull] string actionId)
    {
      ActionBarItems.AddMenuItems(actionBarManager, Items, (ActionDef) actionBarManager.ActionManager.Defs.GetActionDefById(actionId),
        () => actionBarManager.ActionManager.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
    }
  }
}
