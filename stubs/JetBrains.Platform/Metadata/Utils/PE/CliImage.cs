// Stand-in for the platform's CLI image: the bytes of a file that may hold .NET metadata; a PE file is one kind of it.
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE
{
  public class CliImage
  {
    public CliImage([NotNull] byte[] bytes) { Bytes = bytes; }

    [NotNull] public byte[] Bytes { get; }

    /// <summary>Whether it holds a CLI header and metadata.</summary>
    public virtual bool IsValidCliImage => false;

    /// <summary>File offsets of the CLI header and of the metadata; -1 when there are none.</summary>
    public virtual int CorHeaderOffset => -1;

    public virtual int MetadataOffset => -1;
  }
}
