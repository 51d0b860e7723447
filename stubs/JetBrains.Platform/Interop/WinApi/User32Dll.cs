// Stand-in for the platform's user32.dll declarations that callers use.
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  public static unsafe class User32Dll
  {
    [DllImport("user32.dll")]
    public static extern int SetWindowPos(void* hWnd, void* hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
  }
}
