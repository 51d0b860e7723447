// Stand-in for the platform's manager of Win32 window hooks.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;

namespace JetBrains.Application.Interop.NativeHook
{
  public interface IWindowsHookManager
  {
    /// <summary>The handler gets each message of the kind sent to the window (any window when zero) while the lifetime lasts.</summary>
    void AdviseWindowMessage([NotNull] Lifetime lifetime, IntPtr hwnd, WindowsMessages message, bool handledToo, [NotNull] Action<WindowMessageArgs> handler);
  }
}
