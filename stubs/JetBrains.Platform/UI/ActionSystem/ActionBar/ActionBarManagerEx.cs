// Stand-in for the platform's context menus of WPF elements, made of action groups.
using System.Windows;
using System.Windows.Input;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.Threading;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public static class ActionBarManagerEx
  {
    /// <summary>While the lifetime lasts, a right click on the element shows the actions of the group of the id.</summary>
    public static void AttachPopupMenuToAvalonElement(this IActionBarManager actionBarManager, Lifetime lifetime, UIElement element, string groupActionId, IThreading threading)
    {
      MouseButtonEventHandler handler = (sender, args) =>
        actionBarManager.ShowPopupMenu(lifetime, threading, actionBarManager.ActionManager.Defs.GetActionDefById(groupActionId),
          () => actionBarManager.ActionManager.DataContexts.CreateOnActiveControl(lifetime), element.PointToScreen(args.GetPosition(element)));
      lifetime.AddBracket(() => element.MouseRightButtonUp += handler, () => element.MouseRightButtonUp -= handler);
    }
  }
}
