// Stand-in for the platform's entry of a Win32 resource directory: a name or an id, and a subdirectory or the data.
using System;
using System.Text;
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
      if ((nameOrId & HighBit) == 0)
        Id = (int) nameOrId;
      else
      {
        // A length-prefixed UTF-16 string, at an offset from the root directory.
        var nameOffset = sectionOffset + (int) (nameOrId & ~HighBit);
        Name = Encoding.Unicode.GetString(bytes, nameOffset + 2, 2 * BitConverter.ToUInt16(bytes, nameOffset));
      }
    }

    /// <summary>The name of a named entry; null for one known by its id.</summary>
    [CanBeNull] public string Name { get; }

    /// <summary>The id (at the top level the resource type, e.g. 16 for version information); 0 for a named entry.</summary>
    public int Id { get; }

    /// <summary>The next level of the tree; null for an entry that leads to data.</summary>
    [CanBeNull]
    public ResourceDirectory Directory
      => (myOffsetToData & HighBit) != 0 ? new ResourceDirectory(myBytes, mySectionOffset, mySectionOffset + (int) (myOffsetToData & ~HighBit)) : null;
  }
}
