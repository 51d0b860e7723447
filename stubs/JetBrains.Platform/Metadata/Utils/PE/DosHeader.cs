// Stand-in for the platform's MS-DOS header of a PE file: the first 64 bytes.
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE
{
  public class DosHeader
  {
    public DosHeader([NotNull] byte[] bytes) { Bytes = bytes; }

    [NotNull] public byte[] Bytes { get; }
  }
}
