// Stand-in for the platform's manifest resources read from an assembly's metadata, through System.Reflection.Metadata.
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Metadata.Reader.API
{
  /// <summary>
  /// Names and offsets are read once from the metadata. CreateResourceReader reopens the assembly
  /// and copies the bytes of an embedded resource, found at its offset into the CLI resources,
  /// where a four-byte length comes before them.
  /// </summary>
  public class ManifestResourceDisposition : IManifestResourceDisposition
  {
    private readonly FileSystemPath myAssembly;
    private readonly long myOffset;
    private readonly bool myEmbedded;

    private ManifestResourceDisposition(FileSystemPath assembly, string name, long offset, bool embedded)
    {
      myAssembly = assembly;
      ResourceName = name;
      myOffset = offset;
      myEmbedded = embedded;
    }

    public string ResourceName { get; }

    /// <summary>The manifest resources of the assembly, in metadata order.</summary>
    [NotNull]
    public static IManifestResourceDisposition[] Read([NotNull] FileSystemPath assembly)
    {
      using (var stream = assembly.OpenFileForReading())
      using (var pe = new PEReader(stream))
      {
        var reader = pe.GetMetadataReader();
        return reader.ManifestResources.Select(reader.GetManifestResource)
          .Select(r => (IManifestResourceDisposition) new ManifestResourceDisposition(assembly, reader.GetString(r.Name), r.Offset, r.Implementation.IsNil))
          .ToArray();
      }
    }

    public Stream CreateResourceReader()
    {
      if (!myEmbedded) return null;
      using (var stream = myAssembly.OpenFileForReading())
      using (var pe = new PEReader(stream))
      {
        var resources = pe.GetSectionData(pe.PEHeaders.CorHeader.ResourcesDirectory.RelativeVirtualAddress).GetReader();
        resources.Offset = (int) myOffset;
        var length = resources.ReadInt32();
        return new MemoryStream(resources.ReadBytes(length));
      }
    }

    public override bool Equals(object obj) => obj is ManifestResourceDisposition other && other.myAssembly == myAssembly && other.ResourceName == ResourceName;
    public override int GetHashCode() => ResourceName.GetHashCode();
    public override string ToString() => ResourceName;
  }
}
