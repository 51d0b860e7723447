// Stand-in for the platform's entry of a Win32 resource directory: its id, and a subdirectory or the data.
using System;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE.Directories
{
  public class ResourceDirectoryEntry
  {
    private const uint HighBit = 0x80000000;
    private readonly byte[] myBytes;
    private readonly int mySectionOffset;
    private readonly uint myOffsetToData;

    public ResourceDirectoryEntry([NotNull] byte[] bytes, int sectionOffset, int offset)
    {
      myBytes = bytes;
      mySectionOffset = sectionOffset;
      var nameOrId = BitConverter.ToUInt32(bytes, offset);
      myOffsetToData = BitConverter.ToUInt32(bytes, offset + 4);
      // A named entry holds the offset of its name instead.
      if ((nameOrId & HighBit) == 0)
        Id = (int) nameOrId;
    }

    /// <summary>The id (at the top level the resource type, e.g. 16 for version information); 0 for a named entry.</summary>
    public int Id { get; }

    /// <summary>The next level of the tree; null for an entry that leads to data.</summary>
    [CanBeNull]
    public ResourceDirectory Directory
      => (myOffsetToData & HighBit) != 0 ? new ResourceDirectory(myBytes, mySectionOffset, mySectionOffset + (int) (myOffsetToData & ~HighBit)) : null;
  }
}
