/*
 * Customizes the recent files tracker for a solution. Each file is identified by the full path
 * string of its project file, and persistence work is scheduled on a limited background thread.
 * GetId turns a location into that path, or into "<NULL>" when the location has no project file.
 * GetProjectFile does the reverse: it parses the id as a virtual path in the solution context and
 * returns null if the path is empty or no file exists there. Otherwise it returns the project item
 * found at that location, provided that item is a project file.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.changes;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Application.UI.Components;
using JetBrains.DocumentManagers;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Tasks;
using JetBrains.ReSharper.Feature.Services.Navigation.Settings;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.ReSharper.Psi;
using JetBrains.TextControl;
using JetBrains.Util;

namespace JetBrains.DotPeek.RecentFiles {
  [SolutionComponent(Instantiation.ContainerAsyncAnyThreadSafe)]
  public class DotPeekRecentFilesTracker : RecentFilesTracker {
    private readonly ProjectModelElementPointerManager myProjectModelElementPointerManager;

    public DotPeekRecentFilesTracker(
      Lifetime lifetime,
      ISolution solution,
      DocumentManager documentManager,
      ChangeManager changeManager,
      ICommandProcessor commandProcessor,
      ITextControlManager textControlManager,
      IShellLocks shellLocks,
      ProjectModelElementPointerManager projectModelElementPointerManager,
      IPsiConfiguration configuration,
      IImmutableEnumerable<IRecentFilesIgnoreProvider> ignoreFilesProvider,
      ISolutionLoadTasksScheduler scheduler,
      NavigationSettings settings,
      Optional<IUIApplicationSimple> app
    )
      : base(lifetime, solution, documentManager, changeManager, commandProcessor, textControlManager, shellLocks,
        projectModelElementPointerManager, configuration, ignoreFilesProvider, scheduler, settings, app) {
      // The pointer manager is kept here as well as passed to the base, because GetId needs it to
      // resolve locations.
      myProjectModelElementPointerManager = projectModelElementPointerManager;
    }

    protected override Scheduling PersistenceScheduler => Scheduling.LimitedBackgroundThread;

    protected override IProjectFile GetProjectFile(string id) {
      var path = id.ParseVirtualPathSafe(InteractionContext.SolutionContext);
      // The existence check means entries whose files were deleted resolve to null. The 'as' cast
      // also yields null when the item found is not a project file.
      return path.IsEmpty || !path.ExistsFile
        ? null
        : mySolution.FindProjectItemsByLocation(path).SingleItem() as IProjectFile;
    }

    protected override string GetId(FileLocationInfo location) {
      var projectFile = location.GetProjectFile(myProjectModelElementPointerManager);
      // For example, a location inside a project file at C:\lib\A.cs gets the id "C:\lib\A.cs",
      // which GetProjectFile later parses back.
      if (projectFile != null) return projectFile.Location.FullPath;
      return "<NULL>";
    }
  }
}
