// Stand-in for the platform's Win32 declaration of an event-tracing session's properties (evntrace.h).
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  [StructLayout(LayoutKind.Sequential)]
  public struct EVENT_TRACE_PROPERTIES
  {
    public WNODE_HEADER Wnode;
    public uint BufferSize;
    public uint MinimumBuffers;
    public uint MaximumBuffers;
    public uint MaximumFileSize;
    public uint LogFileMode;
    public uint FlushTimer;
    public uint EnableFlags;
    public int AgeLimit;
    public uint NumberOfBuffers;
    public uint FreeBuffers;
    public uint EventsLost;
    public uint BuffersWritten;
    public uint LogBuffersLost;
    public uint RealTimeBuffersLost;
    public IntPtr LoggerThreadId;
    public uint LogFileNameOffset;
    public uint LoggerNameOffset;

    [StructLayout(LayoutKind.Sequential)]
    public struct WNODE_HEADER
    {
      public uint BufferSize;
      public uint ProviderId;
      /// <summary>
      /// wmistr.h lays Version and Linkage over HistoricalContext, and KernelHandle over TimeStamp;
      /// this stub declares only these forms.
      /// </summary>
      public long HistoricalContext;
      public long TimeStamp;
      public Guid Guid;
      public uint ClientContext;
      public uint Flags;
    }
  }
}
