using JetBrains.Metadata.Reader.API;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer.Content
{
  public static partial class AssemblyResourcesUtil
  {
    /// <summary>
    /// The manifest resources of the assembly file, in metadata order; throws when the file is no assembly.
    /// </summary>
    public static IManifestResourceDisposition[] GetAssemblyResources(FileSystemPath assemblyPath)
    {
      return ManifestResourceDisposition.Read(assemblyPath);
    }
  }
}
