/*
 * Wraps a single WPF Window as the application's main window and exposes it through several
 * main-window interfaces as read-only properties, along with a content presenter slot and a
 * CanActivate flag. The constructor forces the native window handle into existence so the Win32
 * handle is available before the window is shown. It tries a reflection call on
 * WindowInteropHelper, then one on Window, then a hidden show-and-hide. CanActivate becomes true
 * once the window is visible, and callers cannot change it because only this class holds its
 * token. The component subclass builds the wrapper around a new Window.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.Components;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;
using JetBrains.DataFlow.StandardPreconditions;
using JetBrains.UI.Application;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow {
  public class WpfTabWellMainWindow : ITabWellMainWindow, IWpfMainWindow, IMainWindow, System.Windows.Forms.IWin32Window, JetBrains.UI.StdApplicationUI.IWpfMainWindow {
    /// <summary>
    /// The native handle is captured once at construction. It is null if every creation strategy
    /// failed, and then Handle returns IntPtr.Zero.
    /// </summary>
    private readonly unsafe void* myHwnd;
    private readonly IProperty<Window> myWindow;
    private readonly IProperty<ContentPresenter> myContentPresenter;
    private readonly IProperty<bool> myCanActivate;
    private readonly ReadonlyToken myCanActivateToken;

    public unsafe WpfTabWellMainWindow([NotNull] Lifetime lifetime, [NotNull] Window window) {
      if (lifetime == null)
        throw new ArgumentNullException("lifetime");
      if (window == null)
        throw new ArgumentNullException("window");

      myWindow = new Property<Window>(lifetime, "MainWindow", window).EnsureReadonly(new ReadonlyToken("The window must not change."));
      myContentPresenter = new Property<ContentPresenter>(lifetime, "ContentPresenter");

      myCanActivateToken = new ReadonlyToken("You cannot change CanActivate flag.");
      myCanActivate = new Property<bool>(lifetime, "CanActivate").EnsureReadonly(myCanActivateToken);

      myHwnd = EnsureWindowHandleCreated(window);

      // A window that is already shown can activate at once. Otherwise the flag waits for the
      // first IsVisible change to true.
      if (window.IsVisible)
        myCanActivate.SetValue(true, myCanActivateToken);
      else
        window.IsVisibleChanged += OnIsVisibleChanged;
    }

    IProperty<Window> IWpfMainWindow.MainWindow {
      get { return myWindow; }
    }

    // The platform's main window is this one too.
    IProperty<Window> JetBrains.UI.StdApplicationUI.IWpfMainWindow.MainWindow {
      get { return myWindow; }
    }

    IProperty<Window> JetBrains.UI.StdApplicationUI.IWpfMainWindow.MainWpfWindow {
      get { return myWindow; }
    }

    IProperty<ContentPresenter> ITabWellMainWindow.ContentPresenter {
      get { return myContentPresenter; }
    }

    IProperty<bool> ITabWellMainWindow.CanActivate {
      get { return myCanActivate; }
    }

    unsafe IntPtr System.Windows.Forms.IWin32Window.Handle {
      get { return new IntPtr(myHwnd); }
    }

    private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args) {
      if ((bool) args.NewValue) {
        myCanActivate.SetValue(true, myCanActivateToken);
        // Unsubscribes the first time the window becomes visible, so the flag is set only once.
        // myWindow is read-only, so Value is the same window that was subscribed in the
        // constructor.
        myWindow.Value.IsVisibleChanged -= OnIsVisibleChanged;
      }
    }

    /// <summary>
    /// Strategies are tried in order and the first non-null handle wins. The show-and-hide route
    /// runs only if both reflection routes return null.
    /// </summary>
    private static unsafe void* EnsureWindowHandleCreated([NotNull] Window window) {
      if (window == null) throw new ArgumentNullException("window");

      var result = EnsureWindowHandleCreated_DirectDrive_Wpf4(window);
      if (result != null)
        return result;

      result = EnsureWindowHandleCreated_DirectDrive_Wpf3(window);
      if (result != null)
        return result;

      result = EnsureWindowHandleCreated_ShowHide(window);
      if (result != null)
        return result;

      return null;
    }

    /// <summary>
    /// Looks up a non-public, parameterless SafeCreateWindow on the window's runtime type. A
    /// missing method, a method with parameters or any exception yields null, and the exception is
    /// logged.
    /// </summary>
    private static unsafe void* EnsureWindowHandleCreated_DirectDrive_Wpf3(Window window) {
      try {
        var method = window.GetType().GetMethod("SafeCreateWindow", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
        if (method == null) {
          return null;
        }

        if (method.GetParameters().Length > 0) {
          return null;
        }

        method.Invoke(window, new object[0]);
        return new WindowInteropHelper(window).Handle.ToPointer();
      } catch (Exception ex) {
        Logger.LogExceptionSilently(ex);
        return null;
      }
    }

    private static unsafe void* EnsureWindowHandleCreated_DirectDrive_Wpf4(Window window) {
      try {
        var helper = new WindowInteropHelper(window);
        // Looks up a public EnsureHandle by name, so a helper type without one makes this return
        // null instead of failing.
        var method = helper.GetType().GetMethod("EnsureHandle");
        if (method == null) {
          return null;
        }

        return ((IntPtr) method.Invoke(helper, new object[0])).ToPointer();
      } catch (Exception ex) {
        Logger.LogExceptionSilently(ex);
        return null;
      }
    }

    private static unsafe void* EnsureWindowHandleCreated_ShowHide(Window window) {
      var helper = new WindowInteropHelper(window);
      var hwnd = helper.Handle.ToPointer();
      if (hwnd == null) {
        // The window is shown minimized and out of the taskbar, then hidden, so its handle gets
        // created. Its previous state and taskbar setting are restored afterwards.
        var state = window.WindowState;
        var showInTaskbar = window.ShowInTaskbar;

        window.WindowState = WindowState.Minimized;
        window.ShowInTaskbar = false;
        window.Show();
        window.Hide();
        window.WindowState = state;
        window.ShowInTaskbar = showInTaskbar;

        hwnd = helper.Handle.ToPointer();
      }
      return hwnd;
    }
  }

  [EnvironmentComponent]
  public class WpfTabWellMainWindowComponent : WpfTabWellMainWindow, IHideImplementation<NullMainWindow> {
    public WpfTabWellMainWindowComponent([NotNull] Lifetime lifetime, [NotNull] ApplicationShutdownRequests shutdowner, 
      IWindowBranding branding = null) : base(lifetime, new Window()) {
    }
  }
}
