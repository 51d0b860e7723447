// Stand-in for the platform's file-system rules.
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Util
{
  public static class FileSystemDefinition
  {
    /// <summary>The characters that a Windows path can't hold: the control characters, quote, angle brackets and bar.</summary>
    public const char DirectorySeparatorChar = '\\';

    public const char AltDirectorySeparatorChar = '/';

    public static readonly char[] InvalidPathChars = Enumerable.Range(0, 32).Select(c => (char) c).Concat(new[] { '"', '<', '>', '|' }).ToArray();

    /// <summary>The characters that a Windows file name can't hold: those of a path, the separators, colon, star and question mark.</summary>
    public static readonly char[] InvalidFileNameChars = InvalidPathChars.Concat(new[] { ':', '*', '?', DirectorySeparatorChar, AltDirectorySeparatorChar }).ToArray();

    /// <summary>The system's temporary folder.</summary>
    [NotNull]
    public static FileSystemPath GetTempPath() => FileSystemPath.Parse(Path.GetTempPath());

    /// <summary>A new empty file with the extension (in the given folder, else the system's temporary folder); the caller deletes it.</summary>
    [NotNull]
    public static FileSystemPath CreateTemporaryFile([CanBeNull] FileSystemPath directory, [NotNull] string extension, [CanBeNull] string prefix = null)
    {
      var file = (directory.IsNullOrEmpty() ? FileSystemPath.Parse(Path.GetTempPath()) : directory).Combine((prefix ?? "") + Path.GetRandomFileName() + extension);
      File.WriteAllBytes(file.FullPath, new byte[0]);
      return file;
    }

    /// <summary>A new empty folder (under the given one, else the system's temporary folder), deleted with what it holds when the lifetime ends.</summary>
    [NotNull]
    public static FileSystemPath CreateTemporaryDirectory([NotNull] Lifetime lifetime, [CanBeNull] FileSystemPath parent, [NotNull] string prefix)
    {
      var folder = (parent.IsNullOrEmpty() ? FileSystemPath.Parse(Path.GetTempPath()) : parent).Combine(prefix + Path.GetRandomFileName());
      folder.CreateDirectory();
      lifetime.AddAction(() => { try { folder.Delete(); } catch (IOException) { } });
      return folder;
    }
  }
}
