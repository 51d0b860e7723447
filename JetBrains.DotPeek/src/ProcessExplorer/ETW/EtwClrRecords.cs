/*
 * Parses CLR ETW event records into typed objects. EtwClrRecordBase copies the header fields and
 * keeps a cursor into the event's user data; each Read method returns the value at the cursor and
 * moves the cursor past it. Each subclass constructor reads its payload fields strictly in payload
 * order. Because base constructors run first, a versioned class such as EtwClrModuleRecord_V2
 * reads the V0 fields, then the V1 instance id, then its own PDB fields, all from one cursor.
 */
using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.Interop.WinApi;
using JetBrains.DotPeek.ProcessExplorer;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer.ETW
{
  public unsafe class EtwClrRecordBase : IEtwClrRecord
  {
    /// <summary>
    /// This is the read position in the payload: it starts at UserData and only moves forward.
    /// Reads are not checked against the payload's length, so a subclass must read no more fields
    /// than its event version carries.
    /// </summary>
    private void* myCurDataPtr;

    public int ProcessId { get; private set; }
    public ushort EventId { get; private set; }
    public byte EventVersion { get; private set; }
    public byte EventChannel { get; private set; }
    public byte EventLevel { get; private set; }
    public byte EventOpcode { get; private set; }
    public ushort EventTask { get; private set; }
    public ulong EventKeyword { get; private set; }

    /// <summary>
    /// The descriptor values are copied into properties. Of the record itself, only the payload
    /// pointer is kept.
    /// </summary>
    public EtwClrRecordBase(EVENT_RECORD record)
    {
      ProcessId = (int) record.EventHeader.ProcessId;
      EventId = record.EventHeader.EventDescriptor.Id;
      EventVersion = record.EventHeader.EventDescriptor.Version;
      EventChannel = record.EventHeader.EventDescriptor.Channel;
      EventLevel = record.EventHeader.EventDescriptor.Level;
      EventOpcode = record.EventHeader.EventDescriptor.Opcode;
      EventTask = record.EventHeader.EventDescriptor.Task;
      EventKeyword = record.EventHeader.EventDescriptor.Keyword;
      myCurDataPtr = record.UserData;
    }

    /// <summary>
    /// Each Read method dereferences the cursor as its type and advances it by that type's size: 1,
    /// 2, 4 or 8 bytes.
    /// </summary>
    protected byte ReadByte()
    {
      var pByte = (byte*) myCurDataPtr;
      var result = *pByte;
      myCurDataPtr = pByte + 1;
      return result;
    }

    protected ushort ReadUInt16()
    {
      var pUInt16 = (ushort*) myCurDataPtr;
      var result = *pUInt16;
      myCurDataPtr = pUInt16 + 1;
      return result;
    }

    protected uint ReadUInt32()
    {
      var pUInt32 = (uint*) myCurDataPtr;
      var result = *pUInt32;
      myCurDataPtr = pUInt32 + 1;
      return result;
    }

    protected ulong ReadUInt64()
    {
      var pUInt64 = (ulong*) myCurDataPtr;
      var result = *pUInt64;
      myCurDataPtr = pUInt64 + 1;
      return result;
    }

    /// <summary>
    /// Reads a null-terminated UTF-16 string and skips past it and its terminator. For "abc" the
    /// cursor advances 2 * (3 + 1) = 8 bytes, while an empty or null result advances only the
    /// 2-byte terminator.
    /// </summary>
    protected string ReadUnicodeString()
    {
      var result = Marshal.PtrToStringUni(new IntPtr(myCurDataPtr));
      myCurDataPtr = ((byte*) myCurDataPtr) + (string.IsNullOrEmpty(result) ? 2 : 2 * (result.Length + 1));
      return result;
    }

    /// <summary>
    /// Reads the 16 bytes as a uint, two ushorts and eight single bytes, in the same order the Guid
    /// constructor takes them.
    /// </summary>
    protected Guid ReadGuid()
    {
      var data1 = ReadUInt32();
      var data2 = ReadUInt16();
      var data3 = ReadUInt16();

      var data41 = ReadByte();
      var data42 = ReadByte();
      var data43 = ReadByte();
      var data44 = ReadByte();
      var data45 = ReadByte();
      var data46 = ReadByte();
      var data47 = ReadByte();
      var data48 = ReadByte();

      return new Guid(data1, data2, data3, data41, data42, data43, data44, data45, data46, data47, data48);
    }
  }

  /// <summary>
  /// Carries only the header values; this record reads nothing from the payload.
  /// </summary>
  public class EtwClrDcStartCompleteRecord_V0 : EtwClrRecordBase
  {
    public EtwClrDcStartCompleteRecord_V0(EVENT_RECORD record) : base(record)
    {
    }
  }

  public class EtwClrAppDomainRecord : EtwClrRecordBase
  {
    public ulong AppDomainId { get; private set; }
    public uint AppDomainFlags { get; private set; }
    // null-terminated unicode string follows
    // uint AppDomainIndex
    // ushort ClrInstanceID

    public string AppDomainName { get; private set; }
    public uint AppDomainIndex { get; private set; }
    public ushort ClrInstanceId { get; private set; }

    /// <summary>
    /// The name string sits between the flags and the index, so the index is read from wherever the
    /// string's terminator ends.
    /// </summary>
    public EtwClrAppDomainRecord(EVENT_RECORD record) : base(record)
    {
      AppDomainId = ReadUInt64();
      AppDomainFlags = ReadUInt32();
      AppDomainName = ReadUnicodeString();
      AppDomainIndex = ReadUInt32();
      ClrInstanceId = ReadUInt16();
    }
  }

  public class EtwClrAssemblyRecord : EtwClrRecordBase
  {
    public ulong AssemblyId { get; private set; }
    public ulong AppDomainId { get; private set; }
    public ulong BindingId { get; private set; }
    public uint AssemblyFlags { get; private set; }
    // null-terminated unicode string follows
    public string FullyQualifiedAssemblyName { get; private set; }
    // ushort ClrInstanceID
    public ushort ClrInstanceId { get; private set; }

    public EtwClrAssemblyRecord(EVENT_RECORD record) : base(record)
    {
      AssemblyId = ReadUInt64();
      AppDomainId = ReadUInt64();
      BindingId = ReadUInt64();
      AssemblyFlags = ReadUInt32();
      FullyQualifiedAssemblyName = ReadUnicodeString();
      ClrInstanceId = ReadUInt16();
    }
  }

  public class EtwClrDcStartRecord : EtwClrRecordBase
  {
    public ushort ClrInstanceId;

    /// <summary>
    /// Reads only the two-byte instance id.
    /// </summary>
    public EtwClrDcStartRecord(EVENT_RECORD record) : base(record)
    {
      ClrInstanceId = ReadUInt16();
    }
  }

  public class EtwClrDomainModuleRecord : EtwClrRecordBase
  {
    public ulong ModuleId { get; private set; }
    public ulong AssemblyId { get; private set; }
    public ulong AppDomainId { get; private set; }
    public uint ModuleFlags { get; private set; }
    public uint Reserved1 { get; private set; }
    // null-terminated unicode strings follow
    public string ModuleILPath { get; private set; }
    public string ModuleNativePath { get; private set; }
    // ushort ClrInstanceID
    public ushort ClrInstanceId { get; private set; }

    /// <summary>
    /// Follows the DomainModuleData_V1 order: three ids, the flags, a reserved word, the IL and
    /// native paths, and then the instance id.
    /// </summary>
    public EtwClrDomainModuleRecord(EVENT_RECORD record) : base(record)
    {
      ModuleId = ReadUInt64();
      AssemblyId = ReadUInt64();
      AppDomainId = ReadUInt64();
      ModuleFlags = ReadUInt32();
      Reserved1 = ReadUInt32();
      ModuleILPath = ReadUnicodeString();
      ModuleNativePath = ReadUnicodeString();
      ClrInstanceId = ReadUInt16();
    }
  }

  public class EtwClrModuleRecord_V0 : EtwClrRecordBase
  {
    public ulong ModuleId { get; private set; }
    public ulong AssemblyId { get; private set; }
    public uint ModuleFlags { get; private set; }
    public uint Reserved1 { get; private set; }
    // null-terminated unicode strings follow
    public string ModuleILPath { get; private set; }
    public string ModuleNativePath { get; private set; }

    /// <summary>
    /// This version stops after the native path. EtwClrModuleRecord_V1 reads the instance id that
    /// follows, once this constructor has run.
    /// </summary>
    public EtwClrModuleRecord_V0(EVENT_RECORD record) : base(record)
    {
      ModuleId = ReadUInt64();
      AssemblyId = ReadUInt64();
      ModuleFlags = ReadUInt32();
      Reserved1 = ReadUInt32();
      ModuleILPath = ReadUnicodeString();
      ModuleNativePath = ReadUnicodeString();
    }

  }

  public class EtwClrModuleRecord_V1 : EtwClrModuleRecord_V0
  {
    public ushort ClrInstanceId { get; private set; }

    /// <summary>
    /// Runs after the V0 constructor, so the cursor already sits just past ModuleNativePath.
    /// </summary>
    public EtwClrModuleRecord_V1(EVENT_RECORD record) : base(record)
    {
      ClrInstanceId = ReadUInt16();
    }

  }

  public class EtwClrModuleRecord_V2 : EtwClrModuleRecord_V1
  {
    public Guid ManagedPdbSignature { get; private set; }
    public uint ManagedPdbAge { get; private set; }
    public string ManagedPdbBuildPath { get; private set; }
    public Guid NativePdbSignature { get; private set; }
    public uint NativePdbAge { get; private set; }
    public string NativePdbBuildPath { get; private set; }

    /// <summary>
    /// The V1 constructor has already read the instance id, so these fields come from the bytes
    /// that follow it. For the managed PDB and then the native PDB, each gets a GUID, an age and a
    /// build path string.
    /// </summary>
    public EtwClrModuleRecord_V2(EVENT_RECORD record) : base(record)
    {
      ManagedPdbSignature = ReadGuid();
      ManagedPdbAge = ReadUInt32();
      ManagedPdbBuildPath = ReadUnicodeString();
      NativePdbSignature = ReadGuid();
      NativePdbAge = ReadUInt32();
      NativePdbBuildPath = ReadUnicodeString();
    }
  }
}
