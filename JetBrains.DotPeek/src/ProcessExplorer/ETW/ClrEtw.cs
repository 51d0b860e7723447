/*
 * Defines the constants, flag sets and payload layouts used with the CLR's ETW events: two
 * provider GUIDs, level and keyword bit sets, loader event ids, and the flag words carried by
 * assembly and module payloads. The private structs spell out the fixed leading fields of each
 * payload, in the order the record classes read them. Helpers turns a module or assembly flag word
 * into readable names, and shows any bits without a name as one hex number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer.ETW
{
  public static class ClrEtw
  {
    /// <summary>
    /// Both provider GUIDs are static readonly fields rather than constants, because C# does not
    /// allow a Guid to be const.
    /// </summary>
    public static readonly Guid RuntimeProviderGuid = new Guid(0xE13C0D23, 0xCCBC, 0x4E12, 0x93, 0x1B, 0xD9, 0xCC,
      0x2E, 0xEE, 0x27, 0xE4);

    public static readonly Guid RundownProviderGuid = new Guid(0xA669021C, 0xC450, 0x4609, 0xA0, 0x35, 0x5A, 0xF5,
      0x9A, 0xF4, 0xDF, 0x18);
    
    /// <summary>
    /// A smaller number is a more severe level, and LogAlways (0) marks events that are logged at
    /// any enabled level.
    /// </summary>
    public enum EventLevel : ushort
    {
      LogAlways = 0,
      Critical = 1,
      Error = 2,
      Warning = 3,
      Information = 4,
      Verbose = 5,
    }
    
    /// <summary>
    /// These are bits to OR together when choosing which runtime event groups to enable. The int
    /// base type holds every listed value, up to 0x40000000.
    /// </summary>
    [Flags]
    public enum RuntimeKeywords
    {
      GCKeyword = 0x1,
      LoaderKeyword = 0x8,
      JitKeyword = 0x10,
      NGenKeyword = 0x20,
      StartEnumerationKeyword = 0x40,
      EndEnumerationKeyword = 0x80,
      SecurityKeyword = 0x400,
      AppDomainResourceManagementKeyword = 0x800,
      JitTracingKeyword = 0x1000,
      InteropKeyword = 0x2000,
      ContentionKeyword = 0x4000,
      ExceptionKeyword = 0x8000,
      ThreadingKeyword = 0x10000,
      StackKeyword = 0x40000000,
      OverrideAndSuppressNGenEventsKeyword = 0x040000,
      PerfTrackKeyWord = 0x2000000,
    }

    /// <summary>
    /// Several bits share their values with RuntimeKeywords, such as loader 0x8 and JIT 0x10. The
    /// end bit differs, though: it is 0x100 here but 0x80 for EndEnumerationKeyword.
    /// </summary>
    [Flags]
    public enum RundownKeywords
    {
      LoaderRundownKeyword = 0x8,
      JitRundownKeyword = 0x10,
      NGenRundownKeyword = 0x20,
      StartRundownKeyword = 0x40,
      EndRundownKeyword = 0x100,
      AppDomainResourceManagementRundownKeyword = 0x800,
      ThreadingKeyword = 0x10000,
      OverrideAndSuppressNGenEventsRundownKeyword = 0x040000,
      PerfTrackKeyWord = 0x2000000,
    }

    /// <summary>
    /// Some names share one number: ModuleLoad_V1 and ModuleLoad_V2 are both 152, and
    /// RuntimeInformationEvent and RuntimeInformationDCStart are both 187. An id alone therefore
    /// does not tell which of those names applies.
    /// </summary>
    public static class LoaderEvents
    {
      public const ushort RuntimeInformationEvent = 187;
      public const ushort RuntimeInformationDCStart = 187;

      public const ushort AppDomainLoad_V1 = 156;
      public const ushort AppDomainUnLoad_V1 = 157;
      public const ushort AppDomainDCEnd_V1 = 158;
      public const ushort AppDomainDCStart_V1 = 157;

      public const ushort AssemblyLoad_V1 = 154;
      public const ushort AssemblyUnload_V1 = 155;
      public const ushort AssemblyDCEnd_V1 = 156;
      public const ushort AssemblyDCStart_V1 = 155;

      public const ushort ModuleLoad_V1 = 152;
      public const ushort ModuleUnload_V1 = 153;
      public const ushort ModuleDCEnd_V1 = 154;
      public const ushort ModuleDCStart_V1 = 153;

      public const ushort ModuleLoad_V2 = 152;
      public const ushort ModuleUnload_V2 = 153;
      public const ushort ModuleDCEnd_V2 = 154;
      public const ushort ModuleDCStart_V2 = 153;

      public const ushort DomainModuleLoad_V1 = 151;
      public const ushort DomainModuleDCEnd_V1 = 152;
      public const ushort DomainModuleDCStart_V1 = 151;

      public const ushort DCStartInit_V1 = 147;
      public const ushort DCStartComplete_V1 = 145;
      public const ushort DCEndInit_V1 = 148;
      public const ushort DCEndComplete_V1 = 146;

      /// <summary>
      /// This is the fixed-size start of an app domain payload, and the trailing comments list the
      /// variable-length fields after it. EtwClrAppDomainRecord reads all of these fields in this
      /// same order.
      /// </summary>
      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct AppDomainData_V1
      {
        public ulong AppDomainID;
        public uint AppDomainFlags;
        // null-terminated unicode string follows
        // uint AppDomainIndex
        // ushort ClrInstanceID
      }

      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct AssemblyData_V1
      {
        public ulong AssemblyID;
        public ulong AppDomainID;
        public ulong BindingID;
        public uint AssemblyFlags;
        // null-terminated unicode string follows
        // ushort ClrInstanceID
      }

      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct DCStartEndData_V1
      {
        public ushort ClrInstanceID;
      }

      /// <summary>
      /// Unlike ModuleData_V1, this layout has AppDomainID between AssemblyID and ModuleFlags, and
      /// EtwClrDomainModuleRecord reads it in that position.
      /// </summary>
      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct DomainModuleData_V1
      {
        public ulong ModuleID;
        public ulong AssemblyID;
        public ulong AppDomainID;
        public uint ModuleFlags;
        public uint Reserved1;
        // null-terminated unicode strings follow
        // ushort ClrInstanceID
      }

      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct ModuleData_V1
      {
        public ulong ModuleID;
        public ulong AssemblyID;
        public uint ModuleFlags;
        public uint Reserved1;
        // null-terminated unicode strings follow
      }

      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct ModuleData_V2
      {
        public ulong ModuleID;
        public ulong AssemblyID;
        public uint ModuleFlags;
        public uint Reserved1;
        // null-terminated unicode strings follow
        // ushort ClrInstanceID
      }

      /// <summary>
      /// The layout is ten ushorts, then a uint at offset 20 and a byte at offset 24. Sequential
      /// layout pads the struct's size to 28, but the strings in the payload start at byte 25.
      /// </summary>
      [NoReorder]
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct RuntimeInformationData
      {
        public ushort ClrInstanceID;
        public ushort Sku;
        public ushort BclMajorVersion;
        public ushort BclMinorVersion;
        public ushort BclBuildNumber;
        public ushort BclQfeNumber;
        public ushort VMMajorVersion;
        public ushort VMMinorVersion;
        public ushort VMBuildNumber;
        public ushort VMQfeNumber;
        public uint StartupFlags;
        public byte StartupMode;
        // null-terminated unicode strings follow:
        //   CommandLine
        //   ComObjectGuid
        //   RuntimeDllPath
      }
    }

    /// <summary>
    /// UnknownMask covers every bit above the four named ones, which lets Helpers report bits it
    /// has no name for.
    /// </summary>
    [Flags]
    public enum AssemblyFlag : uint
    {
      DomainNeutral = 0x1,
      Dynamic = 0x2,
      Native = 0x4,
      Collectible = 0x8,
      UnknownMask = 0xfffffff0
    }

    [Flags]
    public enum ModuleFlag : uint
    {
      DomainNeutral = 0x1,
      Native = 0x2,
      Dynamic = 0x4,
      Manifest = 0x8,
      UnknownMask = 0xfffffff0
    }
    
    public static class Helpers
    {
      /// <summary>
      /// Returns the names of the set bits in a fixed order, followed by any leftover high bits as
      /// one uppercase hex value. For example, flags 0x1A with exclude Manifest (0x8) leave 0x12,
      /// which gives ["Native", "0x10"]. Zero gives an empty list.
      /// </summary>
      [NotNull]
      public static List<string> ModuleFlagsToStrings(ModuleFlag flags, ModuleFlag exclude = 0)
      {
        // Excluded bits are cleared first, so they are dropped both from the names and from the
        // hex remainder.
        flags &= ~exclude;

        var parts = new List<string>();

        if ((flags & ModuleFlag.DomainNeutral) != 0) parts.Add("DomainNeutral");
        if ((flags & ModuleFlag.Native) != 0) parts.Add("Native");
        if ((flags & ModuleFlag.Dynamic) != 0) parts.Add("Dynamic");
        if ((flags & ModuleFlag.Manifest) != 0) parts.Add("Manifest");

        flags &= ModuleFlag.UnknownMask;
        if (flags != 0) parts.Add(string.Format("0x{0:X}", (uint)flags));

        return parts;
      }

      /// <summary>
      /// Works the same way as ModuleFlagsToStrings. Dynamic and Native swap bit values between the
      /// two enums (0x2 and 0x4), so a module word passed here would be misnamed. For example, 0x5
      /// gives ["DomainNeutral", "Native"].
      /// </summary>
      [NotNull]
      public static List<string> AssemblyFlagsToStrings(AssemblyFlag flags, AssemblyFlag exclude = 0)
      {
        flags &= ~exclude;

        var parts = new List<string>();

        if ((flags & AssemblyFlag.DomainNeutral) != 0) parts.Add("DomainNeutral");
        if ((flags & AssemblyFlag.Dynamic) != 0) parts.Add("Dynamic");
        if ((flags & AssemblyFlag.Native) != 0) parts.Add("Native");
        if ((flags & AssemblyFlag.Collectible) != 0) parts.Add("Collectible");

        flags &= AssemblyFlag.UnknownMask;
        if (flags != 0) parts.Add(string.Format("0x{0:X}", (uint)flags));

        return parts;
      }
    }
  }
}
