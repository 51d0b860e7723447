using System;
using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  /// <summary>
  /// Adapts a docking window to a WindowFrame: activation requests, on-screen visibility and close
  /// notification.
  /// </summary>
  public class DockingWindowFrame : WindowFrame
  {
    public DockingWindowFrame([NotNull] Lifetime lifetime, [NotNull] Threading.IThreading threading,
      [NotNull] DockingWindow dockingWindow) : base(threading)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (threading == null) throw new ArgumentNullException("threading");
      if (dockingWindow == null) throw new ArgumentNullException("dockingWindow");

      SwitchToFrameRequested.Advise(lifetime, () => dockingWindow.Activate(false));

      // Track visibility.
      // A dockingwindow can be closed (not visible) but still open. This can happen if it's shown in a tab.
      // Since the close button will hide the tab as well as closing the window,
      // users will still think they've closed the tool window (which means the underlying menu item will update correctly)

      var isOpen = DependencyPropertyWrapper.Create<bool>(lifetime, dockingWindow, DockingWindow.IsOpenProperty, hasLocalValueConvention: true);
      var isSelected = DependencyPropertyWrapper.Create<bool>(lifetime, dockingWindow, DockingWindow.IsSelectedProperty, hasLocalValueConvention: true);
      // Visible on screen needs both open and selected; an open window on a hidden tab counts as
      // not visible.
      var isVisibleOnScreen = isOpen.Compose(lifetime, isSelected).Select(lifetime, "IsVisibleOnScreen", pair => pair.First && pair.Second);

      // The first value is not replayed into IsVisibleOnScreen; only later changes flow through
      // the reentrancy guard.
      isVisibleOnScreen.FlowIntoGuarded_NoReplay(lifetime, IsVisibleOnScreen, threading.ReentrancyGuard);

      // The window closed event seems to be nicer here. When the user closes a window it raises the event and changes
      // the visible state directly after.
      EventHandler<DockingWindowEventArgs> onClosed = (sender, args) =>
      {
        // The dock site raises WindowClosed for all of its windows, so only this frame's window
        // fires Closed.
        if (dockingWindow.Equals(args.Window))
        {
          // This event is raised when the UI is torn down, resulting in a FailFast because the engine lock is already
          // held by the Dispose thread. Execute on the ReentrancyGuard to avoid getting the engine lock.
          threading.ReentrancyGuard.ExecuteOrQueue("DockingWindowFrame.OnWindowClosed", () => Closed.Fire());
        }
      };

      // The handler follows the window's current dock site, moving along with it and detaching
      // from the old one.
      DependencyPropertyWrapper.Create<DockSite>(lifetime, dockingWindow, DockSite.DockSiteProperty, hasLocalValueConvention: true)
        .ForEachValue_NotNull(lifetime, (lt, docksite) =>
      {
        lt.AddBracket(() => docksite.WindowClosed += onClosed, () => docksite.WindowClosed -= onClosed);
      });
    }
  }
}
