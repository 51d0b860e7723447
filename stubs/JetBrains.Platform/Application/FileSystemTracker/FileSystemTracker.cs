// Stand-in for the platform's file-system tracker, over FileSystemWatcher; a path that can't be watched is not.
using System;
using System.IO;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.FileSystemTracker
{
  [ShellComponent]
  public class FileSystemTracker : IFileSystemTracker
  {
    public void AdviseDirectoryChanges(Lifetime lifetime, FileSystemPath path, bool recursive, Action<FileSystemChangeDelta> handler)
      => Watch(lifetime, path.FullPath, "*", recursive, handler);

    public void AdviseFileChanges(Lifetime lifetime, FileSystemPath path, Action<FileSystemChangeDelta> handler)
      => Watch(lifetime, path.Directory.FullPath, path.Name, false, handler);

    private static void Watch(Lifetime lifetime, string folder, string filter, bool recursive, Action<FileSystemChangeDelta> handler)
    {
      if (!Directory.Exists(folder)) return;
      FileSystemWatcher watcher;
      try
      {
        watcher = new FileSystemWatcher(folder, filter) { IncludeSubdirectories = recursive };
      }
      catch (Exception ex)
      {
        Logger.LogMessage(LoggingLevel.WARN, "{0} is not watched: {1}", folder, ex.Message);
        return;
      }
      FileSystemEventHandler onChange = (s, e) => handler(new FileSystemChangeDelta(e.ChangeType, FileSystemPath.TryParse(e.FullPath)));
      watcher.Changed += onChange;
      watcher.Created += onChange;
      watcher.Deleted += onChange;
      watcher.Renamed += (s, e) => onChange(s, e);
      watcher.EnableRaisingEvents = true;
      lifetime.AddDispose(watcher);
    }
  }
}
