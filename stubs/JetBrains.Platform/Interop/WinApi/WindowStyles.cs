// Stand-in for the platform's Win32 window styles.
using System;

namespace JetBrains.Interop.WinApi
{
  [Flags]
  public enum WindowStyles : uint
  {
    WS_CHILD = 0x40000000,
  }
}
