// Stand-in for the platform's manager of Win32 window hooks: the stand-in sets no hooks.
using System;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;

namespace JetBrains.Application.Interop.NativeHook
{
  [ShellComponent]
  public class WindowsHookManager : IWindowsHookManager
  {
    public void AdviseWindowMessage(Lifetime lifetime, IntPtr hwnd, WindowsMessages message, bool handledToo, Action<WindowMessageArgs> handler)
    {
    }
  }
}
