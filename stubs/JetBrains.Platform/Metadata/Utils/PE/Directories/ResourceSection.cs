// Stand-in for the platform's Win32 resources of a PE image: the root of their directory tree.
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE.Directories
{
  public class ResourceSection
  {
    /// <param name="offset">The file offset of the resource directory.</param>
    public ResourceSection([NotNull] byte[] bytes, int offset)
    {
      Root = new ResourceDirectory(bytes, offset, offset);
    }

    [NotNull] public ResourceDirectory Root { get; }
  }
}
