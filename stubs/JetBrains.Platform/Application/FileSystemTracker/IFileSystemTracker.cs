// Stand-in for the platform's file-system tracker: a handler hears of the changes under a folder, or of one file, while its lifetime lasts.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.Application.FileSystemTracker
{
  public interface IFileSystemTracker
  {
    void AdviseDirectoryChanges([NotNull] Lifetime lifetime, [NotNull] FileSystemPath path, bool recursive, [NotNull] Action<FileSystemChangeDelta> handler);

    void AdviseFileChanges([NotNull] Lifetime lifetime, [NotNull] FileSystemPath path, [NotNull] Action<FileSystemChangeDelta> handler);
  }
}
