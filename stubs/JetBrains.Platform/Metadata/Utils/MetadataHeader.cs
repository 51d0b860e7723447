// Stand-in for the platform's metadata header at the position of a reader: the bytes from there on.
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils
{
  public class MetadataHeader
  {
    public MetadataHeader([NotNull] StreamBinaryReader reader) { Bytes = reader.ReadToEnd(); }

    [NotNull] public byte[] Bytes { get; }
  }
}
