/*
 * Runs a Windows event tracing session on the CLR rundown provider and turns its events into
 * records. The session has a fixed GUID and a name built from it. Start opens it through the base
 * class at Information level, and InitEventTraceProperties fills the properties block the base
 * class hands in. OnEventCallback converts each event by id and closes the trace when event 145
 * arrives.
 */
using System;
using System.ComponentModel;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Interop.WinApi;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ProcessExplorer.Utils
{
  public class EtwClrRundownSession : EtwCollectClrInfoSession
  {
    /// <summary>
    /// Both values are fixed, so every run uses the same session GUID and the same session name.
    /// </summary>
    private static readonly Guid PersistentSessionGuid = new Guid("B79FD409-62FF-4201-877D-A60EF8CD84C3");
    private static readonly string PersistentSessionName = string.Format("ClrEtwRundownSession_{0}", (object)PersistentSessionGuid);

    public override Guid TraceProvider
    {
      get
      {
        return ClrEtw.RundownProviderGuid;
      }
    }

    public override string SessionName
    {
      get
      {
        return PersistentSessionName;
      }
    }

    /// <summary>
    /// Returns true once StartTrace returns. A Win32Exception with native error code 5 gives false
    /// without logging; any other exception is logged and also gives false.
    /// </summary>
    public override bool Start()
    {
      try
      {
        StartTrace(72UL, ClrEtw.EventLevel.Information);
        return true;
      }
      catch (Exception ex)
      {
        if (!(ex as Win32Exception == null) && (ex as Win32Exception).NativeErrorCode == 5)
          return false;
        Logger.LogException("ETW CLR rundown session failed.", ex);
      }
      return false;
    }

    protected override unsafe void InitEventTraceProperties(EVENT_TRACE_PROPERTIES* pProps)
    {
      pProps->Wnode.ClientContext = 2U;
      pProps->Wnode.Flags = 131072U;
      pProps->Wnode.Guid = PersistentSessionGuid;
      pProps->LogFileMode = 16777472U;
      pProps->LogFileNameOffset = 0U;
    }

    protected override void OnEventCallback(EVENT_RECORD record)
    {
      // Events with ids not listed here are ignored. For module events (153), versions 0 and 1
      // have their own record types, and every higher version is read as V2.
      switch (record.EventHeader.EventDescriptor.Id)
      {
        case 145:
          this.CloseTrace();
          break;
        case 151:
          this.AddRecord(new EtwClrDomainModuleRecord(record));
          break;
        case 153:
          switch (record.EventHeader.EventDescriptor.Version)
          {
            case 0:
              this.AddRecord(new EtwClrModuleRecord_V0(record));
              break;
            case 1:
              this.AddRecord(new EtwClrModuleRecord_V1(record));
              break;
            default:
              this.AddRecord(new EtwClrModuleRecord_V2(record));
              break;
          }
          break;
        case 155:
          this.AddRecord(new EtwClrAssemblyRecord(record));
          break;
        case 157:
          this.AddRecord(new EtwClrAppDomainRecord(record));
          break;
        case 187:
          this.AddRecord(new EtwClrRuntimeRecord(record));
          break;
      }
    }

    protected override bool OnBufferCallback(EVENT_TRACE_LOGFILE buffer)
    {
      return false;
    }
  }
}
