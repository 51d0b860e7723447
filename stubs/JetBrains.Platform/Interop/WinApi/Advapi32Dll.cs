// Stand-in for the platform's Win32 declarations of advapi32.dll: event tracing.
using System;
using System.Runtime.InteropServices;

namespace JetBrains.Interop.WinApi
{
  public static unsafe class Advapi32Dll
  {
    /// <summary>
    /// evntrace.h also defines EVENT_TRACE_CONTROL_UPDATE (2) and EVENT_TRACE_CONTROL_FLUSH (3),
    /// which this stub leaves out, so ControlTrace here can only query or stop a session.
    /// </summary>
    public enum EVENT_TRACE_CONTROL : uint
    {
      Query = 0,
      Stop = 1,
    }

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
    public static extern int StartTraceW(out long sessionHandle, string sessionName, EVENT_TRACE_PROPERTIES* properties);

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int ControlTraceW(long sessionHandle, string sessionName, EVENT_TRACE_PROPERTIES* properties, EVENT_TRACE_CONTROL controlCode);

    [DllImport("advapi32.dll")]
    private static extern int EnableTraceEx(ref Guid providerId, IntPtr sourceId, long sessionHandle, uint isEnabled, byte level, ulong matchAnyKeyword, ulong matchAllKeyword, uint enableProperty, IntPtr enableFilterDesc);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern long OpenTraceW(void* logfile);

    [DllImport("advapi32.dll")]
    public static extern int ProcessTrace(long[] handleArray, uint handleCount, IntPtr startTime, IntPtr endTime);

    [DllImport("advapi32.dll")]
    public static extern int CloseTrace(long traceHandle);

    [DllImport("advapi32.dll")]
    private static extern int EnumerateTraceGuids(IntPtr propertiesArray, uint propertyArrayCount, out uint guidCount);

    public static class Helpers
    {
      /// <summary>Whether a provider of this id is registered on the machine; never where event tracing is missing.</summary>
      public static bool IsTraceProviderRegistered(Guid provider)
      {
        try
        {
          uint count;
          EnumerateTraceGuids(IntPtr.Zero, 0, out count);
          if (count == 0) return false;
          // TRACE_GUID_PROPERTIES: a GUID, then a ULONG, a ULONG, a ULONG, a BOOLEAN and padding (32 bytes).
          const int size = 32;
          var buffer = Marshal.AllocHGlobal((int) count * (IntPtr.Size + size));
          try
          {
            var pointers = (IntPtr*) buffer;
            for (var i = 0; i < count; i++) pointers[i] = buffer + (int) count * IntPtr.Size + i * size;
            if (EnumerateTraceGuids(buffer, count, out count) != (int) ERROR.SUCCESS) return false;
            for (var i = 0; i < count; i++)
              if (*(Guid*) pointers[i] == provider) return true;
            return false;
          }
          finally
          {
            Marshal.FreeHGlobal(buffer);
          }
        }
        catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
        {
          return false;
        }
      }

      public static int ControlTrace(long sessionHandle, string sessionName, EVENT_TRACE_CONTROL controlCode, out EVENT_TRACE_PROPERTIES properties)
      {
        // The names follow the fixed part in one buffer.
        var buffer = stackalloc byte[sizeof(EVENT_TRACE_PROPERTIES) + 2048 + 2048];
        var pProperties = (EVENT_TRACE_PROPERTIES*) buffer;
        *pProperties = default(EVENT_TRACE_PROPERTIES);
        pProperties->Wnode.BufferSize = (uint) (sizeof(EVENT_TRACE_PROPERTIES) + 2048 + 2048);
        pProperties->LoggerNameOffset = (uint) sizeof(EVENT_TRACE_PROPERTIES);
        pProperties->LogFileNameOffset = (uint) sizeof(EVENT_TRACE_PROPERTIES) + 2048;
        var result = ControlTraceW(sessionHandle, sessionName, pProperties, controlCode);
        properties = *pProperties;
        return result;
      }

      public static int ControlTrace(long sessionHandle, string sessionName, EVENT_TRACE_CONTROL controlCode)
        => ControlTrace(sessionHandle, sessionName, controlCode, out _);

      public static int EnableTrace(long sessionHandle, Guid provider, bool enable, ushort level, ulong keywords, uint enableProperty)
        => EnableTraceEx(ref provider, IntPtr.Zero, sessionHandle, enable ? 1u : 0u, (byte) level, keywords, 0, enableProperty, IntPtr.Zero);
    }
  }
}
