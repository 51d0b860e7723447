// Stand-in for the platform's manifest resource of an assembly: its name, and a reader of its bytes.
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Reader.API
{
  public interface IManifestResourceDisposition
  {
    [NotNull] string ResourceName { get; }

    /// <summary>The resource's bytes; null for a resource kept in another file.</summary>
    [CanBeNull] Stream CreateResourceReader();
  }
}
