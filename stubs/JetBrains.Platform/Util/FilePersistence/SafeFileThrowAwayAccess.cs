// Stand-in for the platform's throw-away file access: a small binary file read and written whole; one that can't be read is dropped.
using System;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Util.Logging;

namespace JetBrains.Util.FilePersistence
{
  public class SafeFileThrowAwayAccess
  {
    public SafeFileThrowAwayAccess([NotNull] FileSystemPath path) { Path = path; }

    [NotNull] public FileSystemPath Path { get; }

    /// <summary>Reads the file when it is there; a file that fails to read is logged and deleted, and false returned.</summary>
    public bool Load([NotNull] Action<BinaryReader> reader)
    {
      if (!Path.ExistsFile) return false;
      try
      {
        using (var stream = Path.OpenFileForReading())
        using (var binary = new BinaryReader(stream))
          reader(binary);
        return true;
      }
      catch (Exception ex)
      {
        Logger.LogExceptionSilently(ex);
        Logger.CatchSilent(Path.DeleteFile);
        return false;
      }
    }

    /// <summary>Writes to a temporary file beside it, then puts that in its place; a failure is logged.</summary>
    public void Save([NotNull] Action<BinaryWriter> writer)
    {
      var temporary = Path.Directory.Combine(Path.Name + ".tmp");
      Logger.CatchSilent(() =>
      {
        Path.Directory.CreateDirectory();
        using (var stream = temporary.OpenFileForWriting())
        using (var binary = new BinaryWriter(stream))
          writer(binary);
        Path.DeleteFile();
        File.Move(temporary.FullPath, Path.FullPath);
      });
    }
  }
}
