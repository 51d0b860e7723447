// Stand-in for the platform's Win32 declaration of a trace to consume (EVENT_TRACE_LOGFILEW, evntrace.h).
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct EVENT_TRACE_LOGFILE
  {
    public string LogFileName;
    public string LoggerName;
    public long CurrentTime;
    public uint BuffersRead;
    public uint ProcessTraceMode;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 88)] public byte[] CurrentEvent;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 272)] public byte[] LogfileHeader;
    public BufferCallbackDelegate BufferCallback;
    public uint BufferSize;
    public uint Filled;
    public uint EventsLost;
    /// <summary>
    /// evntrace.h lays the older EventCallback over this field, which this stub leaves out.
    /// </summary>
    public EventRecordCallbackDelegate EventRecordCallback;
    public uint IsKernelTrace;
    public IntPtr Context;

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate int BufferCallbackDelegate([In] ref EVENT_TRACE_LOGFILE logfile);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void EventRecordCallbackDelegate([In] ref EVENT_RECORD eventRecord);
  }
}
