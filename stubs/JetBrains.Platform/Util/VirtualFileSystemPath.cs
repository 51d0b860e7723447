// Stand-in for the platform's virtual file-system path; here every path is on the local disk.
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public class VirtualFileSystemPath
  {
    [NotNull] private readonly FileSystemPath myPath;

    public VirtualFileSystemPath([NotNull] FileSystemPath path) { myPath = path; }

    [NotNull] public string FullPath => myPath.FullPath;

    public bool IsEmpty => myPath.IsEmpty;

    /// <summary>The path of the text, or an empty path when the text is no path.</summary>
    [NotNull] public static VirtualFileSystemPath TryParse([CanBeNull] string path, InteractionContext context) => new VirtualFileSystemPath(FileSystemPath.TryParse(path));

    [NotNull] public FileSystemPath ToNativeFileSystemPath() => myPath;

    public override string ToString() => FullPath;
  }
}
