/*
 * Decodes a CLR runtime-information ETW event into typed, read-only properties. The base record's
 * sequential readers walk the payload field by field from its start.
 */
using System;
using JetBrains.Interop.WinApi;

namespace JetBrains.DotPeek.ProcessExplorer.ETW
{
  public class EtwClrRuntimeRecord : EtwClrRecordBase
  {
    public ushort ClrInstanceId
    {
      get;
      private set;
    }

    public ushort Sku
    {
      get;
      private set;
    }

    public ushort BclMajorVersion
    {
      get;
      private set;
    }

    public ushort BclMinorVersion
    {
      get;
      private set;
    }

    public ushort BclBuildNumber
    {
      get;
      private set;
    }

    public ushort BclQfeNumber
    {
      get;
      private set;
    }

    public ushort VmMajorVersion
    {
      get;
      private set;
    }

    public ushort VmMinorVersion
    {
      get;
      private set;
    }

    public ushort VmBuildNumber
    {
      get;
      private set;
    }

    public ushort VmQfeNumber
    {
      get;
      private set;
    }

    public uint StartupFlags
    {
      get;
      private set;
    }

    public byte StartupMode
    {
      get;
      private set;
    }

    public string CommandLine
    {
      get;
      private set;
    }

    public Guid ComObjectGuid
    {
      get;
      private set;
    }

    public string RuntimeDllPath
    {
      get;
      private set;
    }

    /// <summary>
    /// Every Read call consumes the next field, so these assignments must stay in payload order:
    /// ten UInt16 values, a UInt32, a byte, a Unicode string, a Guid, then another Unicode string.
    /// Moving or dropping one shifts every later field onto the wrong bytes.
    /// </summary>
    public EtwClrRuntimeRecord(EVENT_RECORD record)
      : base(record)
    {
      this.ClrInstanceId               = this.ReadUInt16();
      this.Sku = this.ReadUInt16();
      this.BclMajorVersion = this.ReadUInt16();
      this.BclMinorVersion = this.ReadUInt16();
      this.BclBuildNumber = this.ReadUInt16();
      this.BclQfeNumber = this.ReadUInt16();
      this.VmMajorVersion = this.ReadUInt16();
      this.VmMinorVersion = this.ReadUInt16();
      this.VmBuildNumber = this.ReadUInt16();
      this.VmQfeNumber = this.ReadUInt16();
      this.StartupFlags = this.ReadUInt32();
      this.StartupMode = this.ReadByte();
      // The command line has variable length, so where ComObjectGuid and RuntimeDllPath are read
      // from depends on how far this read advances.
      this.CommandLine = this.ReadUnicodeString();
      this.ComObjectGuid = this.ReadGuid();
      this.RuntimeDllPath = this.ReadUnicodeString();
    }
  }
}
