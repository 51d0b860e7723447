// Stand-in for the platform's helpers of action bars.
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public static class IActionBarManagerEx
  {
    public static void Update([NotNull] IActionBar actionBar) => actionBar.Update();

    /// <summary>The toolbar of the action group for the control: its actions run in the data context of the control.</summary>
    [CanBeNull]
    public static UIElement CreateActionBarForAvalonControl([NotNull] this IActionBarManager manager, [NotNull] Lifetime lifetime, [NotNull] string actionGroupId, [NotNull] UIElement control)
    {
      var toolBar = new ToolBar();
      ActionBarItems.AddToolBarItems(manager, toolBar, actionGroupId, () => manager.ActionManager.DataContexts.FindDataRules.FindDataRulesInControl(control));
      return toolBar;
    }
  }
}
