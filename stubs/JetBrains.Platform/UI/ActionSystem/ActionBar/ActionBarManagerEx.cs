// Stand-in for the platform's popup menus attached to WPF elements.
using System.Windows;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Threading;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public static class ActionBarManagerEx
  {
    /// <summary>Like AttachPopupMenuToAvalonElement_AutomaticScoping.</summary>
    public static void AttachPopupMenuToAvalonElement([NotNull] this IActionBarManager manager, [NotNull] Lifetime lifetime, [NotNull] UIElement element, [NotNull] string groupActionId, [NotNull] IThreading threading)
      => manager.AttachPopupMenuToAvalonElement_AutomaticScoping(lifetime, element, groupActionId, threading);

    /// <summary>While the lifetime lasts, a right click on the element shows the group's actions, run in the data context of the element; the click goes no further.</summary>
    public static void AttachPopupMenuToAvalonElement_AutomaticScoping([NotNull] this IActionBarManager manager, [NotNull] Lifetime lifetime, [NotNull] UIElement element, [NotNull] string groupActionId, [NotNull] IThreading threading)
    {
      MouseButtonEventHandler handler = (sender, args) =>
      {
        args.Handled = true;
        manager.ShowPopupMenu(lifetime, threading, manager.ActionManager.Defs.GetActionDefById(groupActionId), () => manager.ActionManager.DataContexts.FindDataRules.FindDataRulesInControl(element), element.PointToScreen(args.GetPosition(element)));
      };
      lifetime.AddBracket(() => element.MouseRightButtonUp += handler, () => element.MouseRightButtonUp -= handler);
    }
  }
}
