// Stand-in for the platform's Win32 declaration of an event-tracing record (evntcons.h).
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  [StructLayout(LayoutKind.Sequential)]
  public unsafe struct EVENT_RECORD
  {
    public EVENT_HEADER EventHeader;
    public ETW_BUFFER_CONTEXT BufferContext;
    public ushort ExtendedDataCount;
    public ushort UserDataLength;
    public void* ExtendedData;
    public void* UserData;
    public void* UserContext;

    [StructLayout(LayoutKind.Sequential)]
    public struct EVENT_HEADER
    {
      public ushort Size;
      public ushort HeaderType;
      public ushort Flags;
      public ushort EventProperty;
      public uint ThreadId;
      public uint ProcessId;
      public long TimeStamp;
      public Guid ProviderId;
      public EVENT_DESCRIPTOR EventDescriptor;
      /// <summary>
      /// evntcons.h lays KernelTime and UserTime, two ULONGs, over the same eight bytes; this stub
      /// declares only the ULONG64 form.
      /// </summary>
      public ulong ProcessorTime;
      public Guid ActivityId;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct EVENT_DESCRIPTOR
    {
      public ushort Id;
      public byte Version;
      public byte Channel;
      public byte Level;
      public byte Opcode;
      public ushort Task;
      public ulong Keyword;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ETW_BUFFER_CONTEXT
    {
      public byte ProcessorNumber;
      public byte Alignment;
      public ushort LoggerId;
    }
  }
}
