// Stand-in for the platform's SetWindowPos flags.
using System;

namespace JetBrains.Interop.WinApi
{
  /// <summary>
  /// winuser.h also defines SWP_NOZORDER (0x0004) and SWP_HIDEWINDOW (0x0080), which have no member
  /// here.
  /// </summary>
  [Flags]
  public enum WindowConfig : uint
  {
    SWP_NOSIZE = 0x0001,
    SWP_NOMOVE = 0x0002,
    SWP_NOREDRAW = 0x0008,
    SWP_NOACTIVATE = 0x0010,
    SWP_FRAMECHANGED = 0x0020,
    SWP_SHOWWINDOW = 0x0040,
    SWP_NOOWNERZORDER = 0x0200,
  }
}
