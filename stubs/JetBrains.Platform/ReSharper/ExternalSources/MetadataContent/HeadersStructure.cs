// Stand-in for the platform's header structures of a PE file and of .NET metadata, laid out as the PE/COFF and ECMA-335 specifications give them.
using System;
using System.Linq;
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;

namespace JetBrains.ReSharper.ExternalSources.MetadataContent
{
  public static class HeadersStructure
  {
    private static readonly string[] ourDirectories =
    {
      "Export", "Import", "Resource", "Exception", "Security", "BaseRelocation", "Debug", "Architecture",
      "GlobalPtr", "TLS", "LoadConfig", "BoundImport", "IAT", "DelayImport", "CLRRuntimeHeader", "Reserved"
    };

    [NotNull]
    public static BinaryStruct CreateDosHeader([NotNull] DosHeader header)
      => BinaryStruct.Read(header.Bytes, 0, 0, "e_magic:WORD:Magic number", "e_cblp:WORD", "e_cp:WORD", "e_crlc:WORD", "e_cparhdr:WORD",
        "e_minalloc:WORD", "e_maxalloc:WORD", "e_ss:WORD", "e_sp:WORD", "e_csum:WORD", "e_ip:WORD", "e_cs:WORD", "e_lfarlc:WORD", "e_ovno:WORD",
        "e_res:BYTE[8]", "e_oemid:WORD", "e_oeminfo:WORD", "e_res2:BYTE[20]", "e_lfanew:DWORD:File address of the NT headers");

    [NotNull]
    public static BinaryStruct CreateNtHeaders([NotNull] PEFile peFile)
    {
      var start = peFile.Headers.CoffHeaderStartOffset - 4;
      return new BinaryStruct(new[]
      {
        BinaryStruct.Read(peFile.Bytes, start, 0, "Signature:DWORD:PE signature").Rows[0],
        new BinaryStructRow("FileHeader", "IMAGE_FILE_HEADER", peFile.Headers.CoffHeaderStartOffset, "", null),
        new BinaryStructRow("OptionalHeader", peFile.Headers.PEHeader.Magic == PEMagic.PE32Plus ? "IMAGE_OPTIONAL_HEADER64" : "IMAGE_OPTIONAL_HEADER32",
          peFile.Headers.PEHeaderStartOffset, "", null)
      });
    }

    [NotNull]
    public static BinaryStruct CreateFileHeader([NotNull] PEFile peFile)
      => BinaryStruct.Read(peFile.Bytes, peFile.Headers.CoffHeaderStartOffset, 0, "Machine:WORD:" + peFile.Headers.CoffHeader.Machine, "NumberOfSections:WORD",
        "TimeDateStamp:DWORD", "PointerToSymbolTable:DWORD", "NumberOfSymbols:DWORD", "SizeOfOptionalHeader:WORD",
        "Characteristics:WORD:" + peFile.Headers.CoffHeader.Characteristics);

    [NotNull]
    public static BinaryStruct CreateOptionalHeader([NotNull] PEFile peFile)
    {
      var header = peFile.Headers.PEHeader;
      var word = header.Magic == PEMagic.PE32Plus ? "QWORD" : "DWORD";
      var fields = new[]
      {
        "Magic:WORD:" + header.Magic, "MajorLinkerVersion:BYTE", "MinorLinkerVersion:BYTE", "SizeOfCode:DWORD", "SizeOfInitializedData:DWORD",
        "SizeOfUninitializedData:DWORD", "AddressOfEntryPoint:DWORD", "BaseOfCode:DWORD", header.Magic == PEMagic.PE32Plus ? null : "BaseOfData:DWORD",
        "ImageBase:" + word, "SectionAlignment:DWORD", "FileAlignment:DWORD", "MajorOperatingSystemVersion:WORD", "MinorOperatingSystemVersion:WORD",
        "MajorImageVersion:WORD", "MinorImageVersion:WORD", "MajorSubsystemVersion:WORD", "MinorSubsystemVersion:WORD", "Win32VersionValue:DWORD",
        "SizeOfImage:DWORD", "SizeOfHeaders:DWORD", "CheckSum:DWORD", "Subsystem:WORD:" + header.Subsystem, "DllCharacteristics:WORD:" + header.DllCharacteristics,
        "SizeOfStackReserve:" + word, "SizeOfStackCommit:" + word, "SizeOfHeapReserve:" + word, "SizeOfHeapCommit:" + word, "LoaderFlags:DWORD",
        "NumberOfRvaAndSizes:DWORD"
      };
      return BinaryStruct.Read(peFile.Bytes, peFile.Headers.PEHeaderStartOffset, 0, fields.Where(f => f != null).ToArray());
    }

    [NotNull]
    public static BinaryStruct CreateDataDirectories([NotNull] PEFile peFile)
    {
      var header = peFile.Headers.PEHeader;
      var start = peFile.Headers.PEHeaderStartOffset + (header.Magic == PEMagic.PE32Plus ? 112 : 96);
      var count = Math.Min(header.NumberOfRvaAndSizes, ourDirectories.Length);
      return BinaryStruct.Read(peFile.Bytes, start, 0, ourDirectories.Take(count).SelectMany(d => new[] { d + "RVA:DWORD", d + "Size:DWORD" }).ToArray());
    }

    [CanBeNull]
    public static BinaryStruct CreateCliHeader([NotNull] CliImage image)
    {
      if (!image.IsValidCliImage) return null;
      return BinaryStruct.Read(image.Bytes, image.CorHeaderOffset, 0, "cb:DWORD", "MajorRuntimeVersion:WORD", "MinorRuntimeVersion:WORD",
        "MetaDataRVA:DWORD", "MetaDataSize:DWORD", "Flags:DWORD", "EntryPointToken:DWORD", "ResourcesRVA:DWORD", "ResourcesSize:DWORD",
        "StrongNameSignatureRVA:DWORD", "StrongNameSignatureSize:DWORD", "CodeManagerTableRVA:DWORD", "CodeManagerTableSize:DWORD",
        "VTableFixupsRVA:DWORD", "VTableFixupsSize:DWORD", "ExportAddressTableJumpsRVA:DWORD", "ExportAddressTableJumpsSize:DWORD",
        "ManagedNativeHeaderRVA:DWORD", "ManagedNativeHeaderSize:DWORD");
    }

    [CanBeNull]
    public static BinaryStruct CreateMetadataHeader([NotNull] CliImage image)
      => image.IsValidCliImage ? CreateMetadataHeader(image.Bytes, image.MetadataOffset, 0) : null;

    /// <summary>The metadata header at the start of the bytes, which begin at the given offset.</summary>
    [NotNull]
    public static BinaryStruct CreateMetadataHeader([NotNull] MetadataHeader header, long offsetBase) => CreateMetadataHeader(header.Bytes, 0, -offsetBase);

    private static BinaryStruct CreateMetadataHeader(byte[] bytes, long start, long offsetBase)
    {
      var length = BitConverter.ToUInt32(bytes, (int) start + 12);
      var afterVersion = BinaryStruct.Read(bytes, start + 16 + length, offsetBase, "Flags:WORD", "Streams:WORD");
      var head = BinaryStruct.Read(bytes, start, offsetBase, "Signature:DWORD:BSJB", "MajorVersion:WORD", "MinorVersion:WORD", "Reserved:DWORD",
        "Length:DWORD", "Version:CHAR[" + length + "]");
      return new BinaryStruct(head.Rows.Concat(afterVersion.Rows).ToArray());
    }
  }
}
