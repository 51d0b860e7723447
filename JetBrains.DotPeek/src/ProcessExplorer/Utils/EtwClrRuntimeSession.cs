/*
 * Runs a Windows event tracing session on the CLR runtime provider and collects module records
 * until the start-complete event arrives. It mirrors the rundown session: a fixed session GUID and
 * name, the same Start error handling and the same session properties. OnEventCallback, however,
 * only looks at event id 0 and tells its events apart by opcode.
 */
using System;
using System.ComponentModel;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Interop.WinApi;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ProcessExplorer.Utils
{
  public class EtwClrRuntimeSession : EtwCollectClrInfoSession
  {
    private static readonly Guid PersistentSessionGuid = new Guid("60EF8F25-513C-42F6-81D1-109EE29B9B77");
    private static readonly string PersistentSessionName = string.Format("ClrEtwRuntimeSession_{0}", (object)PersistentSessionGuid);

    public override Guid TraceProvider
    {
      get
      {
        return ClrEtw.RuntimeProviderGuid;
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
    /// Returns false without logging on a Win32Exception with native error code 5; other exceptions
    /// are logged and also give false.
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
        Logger.LogException("ETW CLR runtime session failed.", ex);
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
      EVENT_RECORD.EVENT_DESCRIPTOR eventDescriptor = record.EventHeader.EventDescriptor;
      switch (eventDescriptor.Id)
      {
        case 0:
          // Opcode 14 stores the start-complete record and then closes the trace. Opcode 35 stores
          // a V0 module record unless both its IL and native paths are null or empty. Other
          // opcodes are dropped.
          switch (eventDescriptor.Opcode)
          {
            case 14:
              this.AddRecord(new EtwClrDcStartCompleteRecord_V0(record));
              this.CloseTrace();
              break;
            case 35:
              EtwClrModuleRecord_V0 etwClrModuleRecordV0 = new EtwClrModuleRecord_V0(record);
              if (string.IsNullOrEmpty(etwClrModuleRecordV0.ModuleILPath) && string.IsNullOrEmpty(etwClrModuleRecordV0.ModuleNativePath))
                break;
              this.AddRecord(etwClrModuleRecordV0);
              break;
          }
          break;
      }
    }

    protected override bool OnBufferCallback(EVENT_TRACE_LOGFILE buffer)
    {
      return false;
    }
  }
}
