// Stand-in for the platform's file-system path: an immutable full or relative path over System.IO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  /// <summary>
  /// An immutable path string over System.IO: parsing turns blank, unparseable or invalid-character
  /// input into Empty, makes rooted paths full, and returns Empty instead of throwing, while Parse
  /// throws only for a non-empty input that still gives Empty. Combine and the other derived paths
  /// parse again through TryParse, so a bad part also yields Empty. Equality, hashing and ordering
  /// compare FullPath ordinally and ignore case.
  /// </summary>
  public class FileSystemPath : IEquatable<FileSystemPath>, IComparable<FileSystemPath>
  {
    public enum Existence { Missing, File, Directory }

    [NotNull] public static readonly FileSystemPath Empty = new FileSystemPath("");

    private FileSystemPath([NotNull] string path) { FullPath = path; }

    [NotNull] public string FullPath { get; }

    /// <summary>The path as the file system is given it.</summary>
    [NotNull] public string FileAccessPath => FullPath;

    public bool IsEmpty => FullPath.Length == 0;

    public bool IsAbsolute => !IsEmpty && Path.IsPathRooted(FullPath);

    /// <summary>A network path: \\server\share\….</summary>
    public bool IsUnc => FullPath.StartsWith(@"\\", StringComparison.Ordinal);

    [NotNull] public string Name => IsEmpty ? "" : Path.GetFileName(FullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

    [NotNull] public string NameWithoutExtension => Path.GetFileNameWithoutExtension(Name);

    [NotNull] public string ExtensionWithDot => Path.GetExtension(Name);

    [NotNull] public string ExtensionNoDot => ExtensionWithDot.TrimStart('.');

    [NotNull] public FileSystemPath Directory => IsEmpty ? Empty : TryParse(Path.GetDirectoryName(FullPath));

    [NotNull] public FileSystemPath Parent => Directory;

    [NotNull] public VirtualFileSystemPath ToVirtualFileSystemPath() => new VirtualFileSystemPath(this);

    /// <summary>An unparseable string gives <see cref="Empty"/>.</summary>
    [NotNull]
    public static FileSystemPath TryParse([CanBeNull] string path)
    {
      if (string.IsNullOrWhiteSpace(path)) return Empty;
      try
      {
        path = path.Trim().Trim('"');
        if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return Empty;
        if (Path.IsPathRooted(path)) path = Path.GetFullPath(path);
        return new FileSystemPath(path);
      }
      catch (Exception)
      {
        return Empty;
      }
    }

    [NotNull]
    public static FileSystemPath Parse([NotNull] string path)
    {
      var result = TryParse(path);
      if (result.IsEmpty && !string.IsNullOrEmpty(path)) throw new ArgumentException("Invalid path: " + path, nameof(path));
      return result;
    }

    [NotNull]
    public static FileSystemPath CreateByCanonicalPath([NotNull] string path) => Parse(path);

    [NotNull]
    public FileSystemPath Combine([NotNull] string relative)
    {
      if (IsEmpty) return TryParse(relative);
      return TryParse(Path.Combine(FullPath, relative.Replace('\\', Path.DirectorySeparatorChar)));
    }

    [NotNull]
    public FileSystemPath Combine([NotNull] FileSystemPath relative) => Combine(relative.FullPath);

    [NotNull]
    public FileSystemPath ChangeExtension([NotNull] string extension) => TryParse(Path.ChangeExtension(FullPath, extension));

    public Existence Exists => File.Exists(FullPath) ? Existence.File : System.IO.Directory.Exists(FullPath) ? Existence.Directory : Existence.Missing;

    public bool ExistsFile => !IsEmpty && File.Exists(FullPath);

    public bool ExistsDirectory => !IsEmpty && System.IO.Directory.Exists(FullPath);

    public void CreateDirectory()
    {
      if (!IsEmpty) System.IO.Directory.CreateDirectory(FullPath);
    }

    public void WriteAllText([NotNull] string text) => File.WriteAllText(FullPath, text);

    public void WriteAllText([NotNull] string text, [NotNull] Encoding encoding) => File.WriteAllText(FullPath, text, encoding);

    public void WriteAllBytes([NotNull] byte[] bytes) => File.WriteAllBytes(FullPath, bytes);

    [NotNull] public byte[] ReadAllBytes() => File.ReadAllBytes(FullPath);

    /// <summary>Copies the file to the destination; an existing destination is replaced only when asked.</summary>
    public void CopyFile([NotNull] FileSystemPath destination, bool overwrite = false) => File.Copy(FullPath, destination.FullPath, overwrite);

    public void DeleteFile()
    {
      if (ExistsFile) File.Delete(FullPath);
    }

    public void Delete()
    {
      if (ExistsDirectory) System.IO.Directory.Delete(FullPath, true);
      else DeleteFile();
    }

    public long FileLength => new FileInfo(FullPath).Length;

    /// <summary>The size and times of the file; null when there is none.</summary>
    [CanBeNull]
    public FileSystemPathInfo Info => ExistsFile ? new FileSystemPathInfo(new FileInfo(FullPath)) : null;

    public DateTime FileModificationTimeUtc => File.GetLastWriteTimeUtc(FullPath);

    [NotNull]
    public FileSystemPath[] GetChildFiles([NotNull] string mask = "*", bool recursive = false)
    {
      if (!ExistsDirectory) return new FileSystemPath[0];
      return System.IO.Directory.GetFiles(FullPath, mask, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Select(TryParse).ToArray();
    }

    [NotNull]
    public FileSystemPath[] GetChildFiles([NotNull] string mask, PathSearchFlags flags) => GetChildFiles(mask, flags == PathSearchFlags.RecurseIntoSubdirectories);

    public void ReadBinaryStream([NotNull] Action<BinaryReader> read)
    {
      using (var reader = new BinaryReader(OpenFileForReading())) read(reader);
    }

    public void WriteBinaryStream([NotNull] Action<BinaryWriter> write)
    {
      Directory.CreateDirectory();
      using (var writer = new BinaryWriter(OpenFileForWriting())) write(writer);
    }

    public void ReadTextStream([NotNull] Action<StreamReader> read)
    {
      using (var reader = new StreamReader(OpenFileForReading())) read(reader);
    }

    public void WriteTextStream([NotNull] Action<StreamWriter> write)
    {
      Directory.CreateDirectory();
      using (var writer = new StreamWriter(OpenFileForWriting())) write(writer);
    }

    [NotNull]
    public FileSystemPath[] GetChildDirectories([NotNull] string mask = "*")
    {
      if (!ExistsDirectory) return new FileSystemPath[0];
      return System.IO.Directory.GetDirectories(FullPath, mask).Select(TryParse).ToArray();
    }

    [NotNull]
    public Stream OpenFileForReading() => File.OpenRead(FullPath);

    [NotNull]
    public Stream OpenFileForWriting() => File.Create(FullPath);

    /// <summary>Writes the file anew, let to no other reader or writer meanwhile.</summary>
    public void WriteStreamExclusive([NotNull] Action<Stream> write)
    {
      Directory.CreateDirectory();
      using (var stream = new FileStream(FullPath, FileMode.Create, FileAccess.Write, FileShare.None)) write(stream);
    }

    public void ReadStream([NotNull] Action<Stream> read)
    {
      using (var stream = OpenFileForReading()) read(stream);
    }

    public T ReadStream<T>([NotNull] Func<Stream, T> read)
    {
      using (var stream = OpenFileForReading()) return read(stream);
    }

    [NotNull]
    public Stream OpenStream(FileMode mode, FileAccess access, FileShare share) => new FileStream(FullPath, mode, access, share);

    [NotNull]
    public string QuoteIfNeeded() => FullPath.IndexOf(' ') >= 0 ? "\"" + FullPath + "\"" : FullPath;

    public bool IsPrefixOf([NotNull] FileSystemPath other)
    {
      if (IsEmpty) return false;
      var prefix = FullPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
      return Equals(other) || other.FullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
    }

    public bool Equals(FileSystemPath other) => other != null && string.Equals(FullPath, other.FullPath, StringComparison.OrdinalIgnoreCase);

    public override bool Equals(object obj) => Equals(obj as FileSystemPath);

    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(FullPath);

    public int CompareTo(FileSystemPath other) => string.Compare(FullPath, other?.FullPath, StringComparison.OrdinalIgnoreCase);

    public static bool operator ==(FileSystemPath a, FileSystemPath b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));

    public static bool operator !=(FileSystemPath a, FileSystemPath b) => !(a == b);

    [NotNull] public static FileSystemPath operator /([NotNull] FileSystemPath path, [NotNull] string relative) => path.Combine(relative);

    [NotNull] public static FileSystemPath operator /([NotNull] FileSystemPath path, [NotNull] RelativePath relative) => path.Combine(relative.ToString());

    public override string ToString() => FullPath;
  }

  public class FileSystemPathInfo
  {
    public FileSystemPathInfo([NotNull] FileInfo info)
    {
      Length = info.Length;
      CreationTimeUtc = info.CreationTimeUtc;
      ModificationTimeUtc = info.LastWriteTimeUtc;
      AccessTimeUtc = info.LastAccessTimeUtc;
      Attributes = info.Attributes;
    }

    public FileAttributes Attributes { get; }

    public long Length { get; }
    public DateTime CreationTimeUtc { get; }
    public DateTime ModificationTimeUtc { get; }
    public DateTime AccessTimeUtc { get; }
  }

  public enum PathSearchFlags
  {
    ExcludeDirectories,
    RecurseIntoSubdirectories
  }

  public static class FileSystemPathEx
  {
    public static bool IsNullOrEmpty([CanBeNull] this FileSystemPath path) => path == null || path.IsEmpty;

    /// <summary>The file the assembly was loaded from, before any shadow copy.</summary>
    [NotNull] public static FileSystemPath GetPath([NotNull] this System.Reflection.Assembly assembly) => FileSystemPath.Parse(new Uri(assembly.CodeBase).LocalPath);
  }

  public static class FileSystemPathOpenEx
  {
    public static void WriteAllText([NotNull] FileSystemPath path, [NotNull] string text) => path.WriteAllText(text);

    [NotNull] public static string ReadAllText([NotNull] this FileSystemPath path) => File.ReadAllText(path.FullPath);
  }
}
