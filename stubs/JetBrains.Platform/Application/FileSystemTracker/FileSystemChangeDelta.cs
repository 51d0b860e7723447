// Stand-in for the platform's file-system change: what changed, and where.
using System.IO;
using JetBrains.Util;

namespace JetBrains.Application.FileSystemTracker
{
  public class FileSystemChangeDelta
  {
    public FileSystemChangeDelta(WatcherChangeTypes changeType, FileSystemPath path)
    {
      ChangeType = changeType;
      NewPath = path;
    }

    public WatcherChangeTypes ChangeType { get; }
    public FileSystemPath NewPath { get; }
  }
}
