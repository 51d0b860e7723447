// Stand-in for the platform's Win32 resource directory (IMAGE_RESOURCE_DIRECTORY): its named entries, then those by id.
using System;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE.Directories
{
  public class ResourceDirectory
  {
    /// <param name="sectionOffset">The file offset of the root directory, which the entries' offsets count from.</param>
    /// <param name="offset">The file offset of this directory.</param>
    public ResourceDirectory([NotNull] byte[] bytes, int sectionOffset, int offset)
    {
      var count = BitConverter.ToUInt16(bytes, offset + 12) + BitConverter.ToUInt16(bytes, offset + 14);
      Entries = new ResourceDirectoryEntry[count];
      for (var i = 0; i < count; i++)
        Entries[i] = new ResourceDirectoryEntry(bytes, sectionOffset, offset + 16 + 8 * i);
    }

    [NotNull] public ResourceDirectoryEntry[] Entries { get; }
  }
}
