// Stand-in for the platform's helpers on Win32 window handles.
using System;
using System.Runtime.InteropServices;
using JetBrains.Interop.WinApi;

namespace JetBrains.UI.Interop
{
  public static class HwndEx
  {
    public static RECT GetWindowRect(this IntPtr hwnd)
    {
      GetWindowRect(hwnd, out var rect);
      return rect;
    }

    public static IntPtr GetParent(this IntPtr hwnd) => GetParentNative(hwnd);

    public static WindowStyles GetWindowStyle(this IntPtr hwnd) => (WindowStyles) GetWindowLong(hwnd, -16);

    [DllImport("user32.dll")]
    private static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);

    [DllImport("user32.dll", EntryPoint = "GetParent")]
    private static extern IntPtr GetParentNative(IntPtr hwnd);

    [DllImport("user32.dll")]
    private static extern uint GetWindowLong(IntPtr hwnd, int index);
  }
}
