// Stand-in for the platform's Win32 trace-processing modes (PROCESS_TRACE_MODE_*, evntcons.h).
using System;

namespace JetBrains.Interop.WinApi
{
  [Flags]
  public enum PROCESS : uint
  {
    REAL_TIME = 0x00000100,
    EVENT_RECORD = 0x10000000,
  }
}
