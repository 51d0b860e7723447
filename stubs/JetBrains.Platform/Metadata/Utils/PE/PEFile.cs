// Stand-in for the platform's PE file: handed on to System.Reflection.Metadata's PE headers for the places of its parts.
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE
{
  public class PEFile : CliImage
  {
    public PEFile([NotNull] byte[] bytes, [NotNull] PEHeaders headers) : base(bytes)
    {
      Headers = headers;
      DOSheader = new DosHeader(bytes);
    }

    [NotNull] public PEHeaders Headers { get; }

    public bool IsValid => true;

    [NotNull] public DosHeader DOSheader { get; }

    public override bool IsValidCliImage => Headers.CorHeader != null;

    public override int CorHeaderOffset => Headers.CorHeaderStartOffset;

    public override int MetadataOffset => Headers.MetadataStartOffset;
  }
}
