// Stand-in for the platform's environment-variable helpers.
using System;
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class EnvironmentVariablesUtil
  {
    /// <summary>The first folder of PATH that holds the file; an empty path when none does.</summary>
    [NotNull]
    public static VirtualFileSystemPath TryFindInPath([NotNull] string fileName, [NotNull] LocalInteractionContext context)
    {
      foreach (var folder in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
      {
        var path = FileSystemPath.TryParse(folder.Trim()).Combine(fileName);
        if (path.IsAbsolute && path.ExistsFile) return new VirtualFileSystemPath(path);
      }
      return new VirtualFileSystemPath(FileSystemPath.Empty);
    }
  }
}
