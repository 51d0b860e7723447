// Stand-in for the platform's user32.dll declarations that callers use.
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  public static unsafe class User32Dll
  {
    [DllImport("user32.dll")]
    public static extern int SetWindowPos(void* hWnd, void* hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll")]
    public static extern int IsWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern int DestroyWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern int SetForegroundWindow(void* hWnd);

    [DllImport("user32.dll")]
    public static extern void* WindowFromPoint(System.Drawing.Point point);

    [DllImport("user32.dll")]
    public static extern uint GetWindowThreadProcessId(void* hWnd, out uint lpdwProcessId);

    /// <summary>A Win32 BOOL as a bool.</summary>
    public static bool ToBool(this int value) => value != 0;
  }
}
