/*
 * A recent-files tracker that identifies files by their full disk path, so files outside any
 * project can be remembered and reopened. GetId records the project file's full path.
 * GetProjectFile turns such a path back into a project file by adding it to the solution's
 * miscellaneous files project inside a committed transaction.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.changes;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentManagers.impl;
using JetBrains.DocumentManagers.Transactions;
using JetBrains.DotPeek.Hacks;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.ReSharper.Psi;
using JetBrains.TextControl;
using JetBrains.Util;

namespace JetBrains.DotPeek.RecentFiles
{
  [SolutionComponent]
  public class DotPeekRecentFilesTracker : RecentFilesTracker
  {
    private readonly DocumentManagerOperations myDocumentOperations;
    private readonly ProjectModelElementPointerManager myProjectModelElementPointerManager;

    public DotPeekRecentFilesTracker(Lifetime lifetime, ISolution solution, DocumentManager documentManager,
      ChangeManager changeManager, ICommandProcessor commandProcessor, ITextControlManager textControlManager,
      IShellLocks shellLocks, ProjectModelElementPointerManager projectModelElementPointerManager,
      IPsiConfiguration configuration, OnSolutionCloseNotifier notifier, DocumentManagerOperations documentOperations,
      IEnumerable<IRecentFilesIgnoreProvider> ignoreFilesProvider)
      : base(
        lifetime, solution, documentManager, changeManager, commandProcessor, textControlManager, shellLocks,
        projectModelElementPointerManager, configuration, notifier, ignoreFilesProvider)
    {
      myProjectModelElementPointerManager = projectModelElementPointerManager;
      myDocumentOperations = documentOperations;
    }

    protected override IProjectFile GetProjectFile(string id)
    {
      var path = FileSystemPath.TryParse(id);
      // An empty parse result, or a file no longer on disk, yields null, so the entry can't be
      // reopened.
      if (path.IsEmpty || !path.ExistsFile)
        return null;

      // The nested usings dispose in reverse order, so the transaction cookie commits before the
      // DocumentSavePreventor for this path is disposed.
      using (new DocumentSavePreventor(path, myDocumentOperations))
      using (var cookie = mySolution.CreateTransactionCookie(DefaultAction.Commit, "AddNewFile"))
        return cookie.AddFile(mySolution.MiscFilesProject, path);
    }

    protected override string GetId(FileLocationInfo location)
    {
      var projectFile = location.GetProjectFile(myProjectModelElementPointerManager);
      // Locations without a project file all share this one placeholder id.
      if (projectFile == null) return "<NULL>";
      // This full path is the same string that GetProjectFile later parses back.
      return projectFile.Location.FullPath;
    }
  }
}
