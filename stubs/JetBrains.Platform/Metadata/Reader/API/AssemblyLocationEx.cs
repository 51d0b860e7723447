// Stand-in for the platform's helpers on assembly locations.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Metadata.Reader.API
{
  /// <summary>
  /// Exists is false, not an exception, for a location with no physical file path.
  /// </summary>
  public static class AssemblyLocationEx
  {
    public static bool IsNullOrEmpty([CanBeNull] this IAssemblyLocation location) => location == null || location.AssemblyPhysicalPath.IsNullOrEmpty();

    public static bool Exists([NotNull] this IAssemblyLocation location) => location.AssemblyPhysicalPath?.ExistsFile == true;

    [NotNull]
    public static IAssemblyLocation ToAssemblyLocation([NotNull] this FileSystemPath path) => new FileAssemblyLocation(path);
  }
}
