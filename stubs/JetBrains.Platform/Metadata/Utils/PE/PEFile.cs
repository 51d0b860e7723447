// Stand-in for the platform's PE file: handed on to System.Reflection.Metadata's PE headers for the places of its parts.
using System.IO;
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils.PE.Directories;

namespace JetBrains.Metadata.Utils.PE
{
  public class PEFile : CliImage
  {
    public PEFile([NotNull] byte[] bytes, [NotNull] PEHeaders headers) : base(bytes)
    {
      Headers = headers;
      DOSheader = new DosHeader(bytes);
    }

    /// <summary>Reads the file from the reader's position to the end.</summary>
    public PEFile([NotNull] StreamBinaryReader reader) : this(reader.ReadToEnd()) { }

    private PEFile([NotNull] byte[] bytes) : this(bytes, new PEHeaders(new MemoryStream(bytes))) { }

    [NotNull] public PEHeaders Headers { get; }

    /// <summary>The Win32 resources of the image; null when it has none.</summary>
    [CanBeNull]
    public ResourceSection GetResources()
    {
      var directory = Headers.PEHeader.ResourceTableDirectory;
      int offset;
      return directory.Size != 0 && Headers.TryGetDirectoryOffset(directory, out offset) ? new ResourceSection(Bytes, offset) : null;
    }

    public bool IsValid => true;

    [NotNull] public DosHeader DOSheader { get; }

    public override bool IsValidCliImage => Headers.CorHeader != null;

    public override int CorHeaderOffset => Headers.CorHeaderStartOffset;

    public override int MetadataOffset => Headers.MetadataStartOffset;
  }
}
