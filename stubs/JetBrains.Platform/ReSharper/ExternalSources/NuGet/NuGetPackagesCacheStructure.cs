// Stand-in for the platform's knowledge of the NuGet packages cache: <cache>/<id>/<version>/<id>.<version>.nupkg beside the package's files.
using System;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.NuGet
{
  [ShellComponent]
  public class NuGetPackagesCacheStructure
  {
    /// <summary>The global packages folder: NUGET_PACKAGES, else .nuget/packages in the user's home.</summary>
    [NotNull]
    public FileSystemPath CacheFolder => FileSystemPath.TryParse(Environment.GetEnvironmentVariable("NUGET_PACKAGES")
      ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".nuget", "packages"));

    /// <summary>The .nupkg of the cached package that holds the path; null for a path outside the cache or without one.</summary>
    [CanBeNull]
    public FileSystemPath GetNupkgPath([NotNull] FileSystemPath path)
    {
      var cache = CacheFolder;
      if (!cache.IsPrefixOf(path) || cache.Equals(path))
        return null;
      var parts = path.FullPath.Substring(cache.FullPath.TrimEnd(Path.DirectorySeparatorChar).Length + 1).Split(Path.DirectorySeparatorChar);
      if (parts.Length < 2)
        return null;
      var nupkg = cache.Combine(parts[0]).Combine(parts[1]).Combine(parts[0] + "." + parts[1] + ".nupkg");
      return nupkg.ExistsFile ? nupkg : null;
    }
  }
}
