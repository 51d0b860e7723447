// Stand-in for the platform's data entry of a Win32 resource (IMAGE_RESOURCE_DATA_ENTRY): where its bytes are, and how many.
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE.Directories
{
  public class ResourceDataEntry
  {
    /// <param name="offsetToData">The relative virtual address of the bytes.</param>
    public ResourceDataEntry(int offsetToData, int size)
    {
      OffsetToData = offsetToData;
      Size = size;
    }

    public int Size { get; }

    public int OffsetToData { get; }

    /// <summary>A reader at the first of the bytes in the image's file.</summary>
    [NotNull]
    public BinaryReader GetData([NotNull] PEFile file)
    {
      var section = file.Headers.SectionHeaders[file.Headers.GetContainingSectionIndex(OffsetToData)];
      var offset = section.PointerToRawData + OffsetToData - section.VirtualAddress;
      return new BinaryReader(new MemoryStream(file.Bytes, offset, file.Bytes.Length - offset));
    }
  }
}
