/*
 * Routes keyboard input and mouse-button presses to the StandaloneShortcutManager along two paths:
 * the WinForms message-filter loop and a window-procedure hook on the WPF main window. The
 * constructor registers itself as a WinForms message filter for the lifetime. For each non-null
 * main window value, it installs the WPF hook at once if the window is loaded, or waits for the
 * Loaded event. Both paths run ProcessMessage under the shell's reentrancy guard and read lock,
 * and report its result as whether the message was consumed.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.ActionManagement
{
    [ShellComponent]
    public class ShortcutsHandler : IMessageFilter
    {
        /// <summary>
        /// Bounds both the message-filter registration and every WPF hook; they are removed when it
        /// terminates.
        /// </summary>
        private readonly Lifetime myLifetime;
        private readonly StandaloneShortcutManager myShortcutManager;
        private readonly IShellLocks myLocks;

        public ShortcutsHandler(Lifetime lifetime, IWpfMainWindow mainWindow, StandaloneShortcutManager shortcutManager,
                          IShellLocks locks)
        {
            myLifetime = lifetime;
            myShortcutManager = shortcutManager;
            myLocks = locks;

            // The callback runs for non-null main window values only, so a null window is never
            // hooked.
            mainWindow.MainWindow.ForEachValue_NotNull(lifetime, (lt, wnd) =>
            {
                if (wnd.IsLoaded)
                {
                    HookWpf(wnd);
                    return;
                }
                // A window that is not loaded may have no HwndSource yet, and HookWpf would then
                // return without hooking, so hooking waits for Loaded.
                wnd.Loaded += AddHookOnLoaded;
            });
            lifetime.AddBracket(() => System.Windows.Forms.Application.AddMessageFilter(this), () => System.Windows.Forms.Application.RemoveMessageFilter(this));
        }

        private void AddHookOnLoaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is Window wnd))
                return;
            // Unsubscribing first means the hook is added once per window, even if Loaded fires
            // again.
            wnd.Loaded -= AddHookOnLoaded;
            HookWpf(wnd);
        }
        private void HookWpf(Window wnd)
        {
            var source = PresentationSource.FromVisual(wnd) as System.Windows.Interop.HwndSource;
            if (source == null)
                return;

            // Hook removal is tied to the component lifetime myLifetime, not to the per-window
            // lifetime passed to the callback.
            myLifetime.AddBracket(() => source.AddHook(WndHook), () => source.RemoveHook(WndHook));
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (myShortcutManager != null)
            {
                // Stays false when the guard does not run the callback, so the message then
                // continues to normal dispatch.
                bool result = false;
                Message mCopy = m; // we need a copy to prevent async calls on old message instance
                myLocks.ReentrancyGuard.TryExecute("PreFilterMessage.ProcessMessage", () =>
                {
                    using (myLocks.UsingReadLock())
                    {
                        result = myShortcutManager.ProcessMessage(ref mCopy);
                    }
                });
                // Copies back any changes ProcessMessage made to the message.
                m = mCopy;

                return result;
            }
            return false;
        }

        /// <summary>
        /// Only key and character messages and mouse-button presses go to the shortcut manager; all
        /// others pass untouched. Setting handled to true stops WPF from processing the message
        /// further, and the return value is always zero.
        /// </summary>
        private IntPtr WndHook(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            if (myShortcutManager != null)
            {
                // Wraps the raw hook parameters in a WinForms Message, so the same ProcessMessage
                // serves both the filter path and the hook path.
                Message message = Message.Create(hwnd, msg, wparam, lparam);
                bool result = false;
                switch ((WindowsMessages) message.Msg)
                {
                    case WindowsMessages.WM_KEYDOWN:
                    case WindowsMessages.WM_KEYUP:
                    case WindowsMessages.WM_CHAR:
                    case WindowsMessages.WM_SYSKEYDOWN:
                    case WindowsMessages.WM_SYSKEYUP:
                    case WindowsMessages.WM_SYSCHAR:
                    case WindowsMessages.WM_SYSDEADCHAR:
                    case WindowsMessages.WM_LBUTTONDOWN:
                    case WindowsMessages.WM_RBUTTONDOWN:
                    case WindowsMessages.WM_MBUTTONDOWN:
                    case WindowsMessages.WM_XBUTTONDOWN:
                        myLocks.ReentrancyGuard.TryExecute("WndHook.ProcessMessage", () =>
                        {
                            using (myLocks.UsingReadLock())
                            {
                                result = myShortcutManager.ProcessMessage(ref message);
                            }
                        });
                        handled = result;
                        break;
                }
            }
            return IntPtr.Zero;
        }
    }
}
