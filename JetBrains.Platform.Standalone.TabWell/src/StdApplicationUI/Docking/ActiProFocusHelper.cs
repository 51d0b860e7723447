/*
 * Watches WinForms mouse-button-down messages. When the clicked WinForms control sits inside a WPF
 * tree, it focuses the selected window of the nearest enclosing Actipro DockingWindowContainer. It
 * registers as an application message filter for the lifetime, finds the WPF root through the
 * chain of parent windows, hit-tests the control's centre, and walks the visual tree upward.
 * Messages are never consumed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;
using JetBrains.UI.Avalon;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.Interop;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
    [ShellComponent]
    public class ActiProFocusHelper : IMessageFilter
    {
        public ActiProFocusHelper(Lifetime lifetime)
        {
            lifetime.AddBracket(() => System.Windows.Forms.Application.AddMessageFilter(this),
                                () => System.Windows.Forms.Application.RemoveMessageFilter(this));
        }


        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)WindowsMessages.WM_LBUTTONDOWN:
                case (int)WindowsMessages.WM_RBUTTONDOWN:
                case (int)WindowsMessages.WM_MBUTTONDOWN:
                case (int)WindowsMessages.WM_XBUTTONDOWN:
                    {
                        // Only messages aimed at a window that belongs to a WinForms control are
                        // handled; any other window is ignored.
                        var target = System.Windows.Forms.Control.FromHandle(m.HWnd);
                        if (target != null)
                        {
                            var avalonRoot = GetRootUiElement(m.HWnd);
                            if (avalonRoot != null)
                            {
                              // Uses the centre of the control's window rectangle in screen
                              // coordinates, not the click position, so the hit test lands on the
                              // element hosting the control.
                              var hitPoint = JetBrains.Util.Rects.GetCenter(target.Handle.GetWindowRect());

                                var point = avalonRoot.TryPointFromScreen(hitPoint.ToAvalonPoint96());

                                if (point.HasValue)
                                {
                                  var view = avalonRoot.InputHitTest(point.Value) as UIElement;

                                  // The check starts at the hit element's parent and moves up
                                  // until a DockingWindowContainer is found or the top of the tree
                                  // is passed.
                                  while (view != null)
                                  {
                                    view = VisualTreeHelper.GetParent(view) as UIElement;

                                    var dockingWindowContainer = view as DockingWindowContainer;
                                    if (dockingWindowContainer != null)
                                    {
                                        dockingWindowContainer.FocusSelectedWindow();
                                        break;
                                    }
                                  }
                                }
                            }
                        }
                        break;
                    }
            }

            // Returning false lets the click still be dispatched normally.
            return false;
        }

        /// <summary>
        /// Climbs from hwnd through parent windows until one has an HwndSource, then returns its
        /// root visual. The climb ends with null at a zero handle, or when a parent lacks WS_CHILD;
        /// that parent itself is not checked.
        /// </summary>
        private static UIElement GetRootUiElement(IntPtr hwnd)
        {
            while (hwnd != IntPtr.Zero)
            {
                var hwndSource = HwndSource.FromHwnd(hwnd);
                if (hwndSource != null)
                    return hwndSource.RootVisual as UIElement;

                hwnd = hwnd.GetParent();
                if ((hwnd.GetWindowStyle() & WindowStyles.WS_CHILD) == 0)
                    break;
            }
            return null;
        }
    }
}
