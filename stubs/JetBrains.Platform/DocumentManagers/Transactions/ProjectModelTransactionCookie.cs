// Stand-in for the platform's transaction on the project model: it remembers the files it added, and takes them out again on rollback.
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.Util;

namespace JetBrains.DocumentManagers.Transactions
{
  /// <summary>
  /// Records each file it adds to a project; disposing without Commit removes them again, unless
  /// the default action is Commit.
  /// </summary>
  public class ProjectModelTransactionCookie : IProjectModelTransactionCookie
  {
    private readonly DefaultAction myDefaultAction;
    private readonly List<KeyValuePair<ProjectImpl, FileSystemPath>> myAdded = new List<KeyValuePair<ProjectImpl, FileSystemPath>>();
    private bool myEnded;

    public ProjectModelTransactionCookie(DefaultAction defaultAction, string name) { myDefaultAction = defaultAction; }

    public IProjectFile AddFile(IProject project, FileSystemPath path)
    {
      var files = ((ProjectImpl) project).Files;
      lock (files)
      {
        if (files.TryGetValue(path, out var file)) return file;
        files[path] = file = new ProjectFileImpl(path);
        myAdded.Add(new KeyValuePair<ProjectImpl, FileSystemPath>((ProjectImpl) project, path));
        return file;
      }
    }

    public void Commit() => myEnded = true;

    public void Commit(IProgressIndicator progress) => Commit();

    public void Dispose()
    {
      if (myEnded) return;
      myEnded = true;
      if (myDefaultAction == DefaultAction.Commit) return;
      foreach (var added in myAdded)
        lock (added.Key.Files) added.Key.Files.Remove(added.Value);
    }
  }
}
