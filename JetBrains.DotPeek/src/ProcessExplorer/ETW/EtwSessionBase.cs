/*
 * Runs a real-time ETW trace session for one provider, and subclasses supply the provider, the
 * session name, the session properties and the per-event and per-buffer handlers. StartTrace
 * creates or reuses the named session, enables the provider, and then blocks in ProcessTrace while
 * the native callbacks are forwarded to the abstract handlers. CloseTrace, called from another
 * thread, ends that loop. The session is stopped when StartTrace exits, whether it succeeds or
 * throws.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using JetBrains.Interop.WinApi;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Annotations;
using JetBrains.Interop.WinApi;

namespace JetBrains.DotPeek.ProcessExplorer.ETW
{
  public abstract class EtwSessionBase
  {
    private long myTraceHandle;
    /// <summary>
    /// Set only while ProcessTrace is running, so CloseTrace closes the handle at most once.
    /// </summary>
    private bool myIsTraceRunning;

    public abstract Guid TraceProvider
    {
      get;
    }
    public abstract string SessionName
    {
      get;
    }

    public bool IsProviderAvailable
    {
      get
      {
        return Advapi32Dll.Helpers.IsTraceProviderRegistered(this.TraceProvider);
      }
    }

    protected unsafe abstract void InitEventTraceProperties(EVENT_TRACE_PROPERTIES* pProps);
    protected abstract void         OnEventCallback(EVENT_RECORD record);
    protected abstract bool         OnBufferCallback(EVENT_TRACE_LOGFILE buffer);

    /// <summary>
    /// Blocks the calling thread until processing ends. Native failures surface as Win32Exception.
    /// </summary>
    protected unsafe void StartTrace(ulong keywords, ClrEtw.EventLevel level)
    {
      // Allocate the trace input buffer
      var propsSize = sizeof(EVENT_TRACE_PROPERTIES);
      // The properties struct is followed by two 2048-byte areas for the session name and the log
      // file name. For example, if the struct took 120 bytes, the buffer would be 4216 bytes, with
      // the names at offsets 120 and 2168.
      int    bufferSize1 = propsSize + 2048 /* session name */ + 2048 /* log file name */;
      var    buffer1     = stackalloc Byte[bufferSize1];
      // Zeroed explicitly so that both name areas and any fields the subclass leaves alone start
      // at zero.
      for (int i = 0; i < bufferSize1; i++)
        buffer1[i] = 0;
      var pProperties = (EVENT_TRACE_PROPERTIES*) buffer1;


      pProperties->Wnode.                             BufferSize     = (UInt32)      bufferSize1;
      pProperties->LoggerNameOffset =                  (UInt32)propsSize;
      pProperties->LogFileNameOffset =                 (UInt32)(propsSize + 2048);
      // Runs after the size and offsets are set, so the subclass only fills in the remaining
      // fields.
      InitEventTraceProperties(pProperties);
      long handleSession;
      var error = Advapi32Dll.StartTraceW(out handleSession,
                                          this.SessionName,
                                          pProperties);
      // A session with this name is already running, so it is queried and its handle is reused
      // instead of failing.
      if (error == (int)ERROR.ALREADY_EXISTS)
      {
        EVENT_TRACE_PROPERTIES     props;
        EtwSessionBase.ThrowIfError(Advapi32Dll.Helpers.ControlTrace(0, this.SessionName, Advapi32Dll.EVENT_TRACE_CONTROL.Query, out props));
        handleSession = props.Wnode.HistoricalContext;
      }
      else
        EtwSessionBase.ThrowIfError(error);

      // The outer finally stops the session even when enabling the provider, opening the trace or
      // processing it throws.
      try
      {
        EtwSessionBase.ThrowIfError(Advapi32Dll.Helpers.EnableTrace(
                                    handleSession,
          this.TraceProvider,
                                    true,
                                    (ushort)level,
                                    keywords,
                                    0));

        var sz  = Marshal.SizeOf(typeof (EVENT_TRACE_LOGFILE));
        var buffer = stackalloc Byte[sz];
        var logFile = new EVENT_TRACE_LOGFILE
                      {
                        LoggerName =                     this.SessionName,
                        ProcessTraceMode =               (uint) (PROCESS.EVENT_RECORD | PROCESS.REAL_TIME),
                        EventRecordCallback =            this.EventCallbackHandler,
                        BufferCallback =                 this.BufferCallbackHandler,
                      };
        // OpenTraceW takes the native layout, so the managed struct is marshalled into the stack
        // buffer. The finally frees what the marshalling allocated once the handle is open.
        Marshal.StructureToPtr(logFile, new IntPtr(buffer), false);
        try
        {
          this.myTraceHandle = Advapi32Dll.OpenTraceW(buffer);
          if (this.myTraceHandle == -1) // INVALID_PROCESSTRACE_HANDLE
            EtwSessionBase.ThrowIfError(Marshal.GetLastWin32Error());
        }
        finally
        {
          Marshal.DestroyStructure(new IntPtr(buffer), typeof(EVENT_TRACE_LOGFILE));
        }

        try
        {
          // Set before ProcessTrace blocks, so that a CloseTrace call made during processing can
          // close the handle.
          this.myIsTraceRunning = true;
          EtwSessionBase.ThrowIfError(Advapi32Dll.ProcessTrace(new[] { this.myTraceHandle }, 1, IntPtr.Zero, IntPtr.Zero));
        }
        finally
        {
          // The callback delegates are kept reachable until ProcessTrace has returned, so native
          // code never calls into a collected delegate.
          this.CloseTrace();
          this.myIsTraceRunning = false;
          GC.KeepAlive(logFile.EventRecordCallback);
          GC.KeepAlive(logFile.BufferCallback);
        }
      }
      finally
      {
        Advapi32Dll.Helpers.ControlTrace(handleSession, this.SessionName, Advapi32Dll.EVENT_TRACE_CONTROL.Stop);
      }
    }

    /// <summary>
    /// Does nothing when no trace is running. A close-pending status means buffered events are
    /// still being delivered, so it is not treated as an error.
    /// </summary>
    public void CloseTrace()
    {
      if (this.myIsTraceRunning)
      {
        this.myIsTraceRunning = false;
        var status = Advapi32Dll.CloseTrace(this.myTraceHandle);
        if (status != (int)ERROR.CTX_CLOSE_PENDING)
          EtwSessionBase.ThrowIfError(status);
      }
    }

    /// <summary>
    /// A ref parameter cannot be captured by a lambda, so it is copied first. Logger.Catch keeps
    /// handler exceptions from propagating back into the native caller.
    /// </summary>
    private void EventCallbackHandler([In] ref EVENT_RECORD eventRecord)
    {
      var record = eventRecord;
      Logger.Catch(() => this.OnEventCallback(record));
    }

    private int BufferCallbackHandler([In] ref EVENT_TRACE_LOGFILE bufferRecord)
    {
      var record = bufferRecord;
      // The handler's bool is converted to the int that the native buffer callback returns.
      return Logger.Catch(() => this.OnBufferCallback(record).ToInt());
    }

    /// <summary>
    /// Any status other than success becomes a Win32Exception that carries that code.
    /// </summary>
    private static void ThrowIfError(int errorCode)
    {
      if (errorCode != (int)ERROR.SUCCESS)
        throw new Win32Exception(errorCode);
    }
  }
}
