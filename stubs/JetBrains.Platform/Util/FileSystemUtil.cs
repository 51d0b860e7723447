// Stand-in for the platform's file system helpers.
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class FileSystemUtil
  {
    [NotNull]
    public static FileSystemPath GetCurrentDirectory() => FileSystemPath.Parse(System.Environment.CurrentDirectory);
  }
}
