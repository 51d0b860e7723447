// Stand-in for the platform's Win32 declarations: the window-message numbers that callers name.
namespace JetBrains.Interop.WinApi
{
  public enum WindowsMessages : uint
  {
    WM_SYSCOLORCHANGE = 0x0015,
    WM_KEYDOWN = 0x0100,
    WM_KEYUP = 0x0101,
    WM_CHAR = 0x0102,
    WM_SYSKEYDOWN = 0x0104,
    WM_SYSKEYUP = 0x0105,
    WM_SYSCHAR = 0x0106,
    WM_SYSDEADCHAR = 0x0107,
    WM_LBUTTONDOWN = 0x0201,
    WM_RBUTTONDOWN = 0x0204,
    WM_MBUTTONDOWN = 0x0207,
    WM_XBUTTONDOWN = 0x020B,
  }
}
