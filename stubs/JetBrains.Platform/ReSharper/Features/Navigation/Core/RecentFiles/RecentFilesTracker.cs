// Stand-in for the platform's recent-files list: a product's tracker says how a file is named in the list and found again by that name.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.changes;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;
using JetBrains.TextControl;

namespace JetBrains.ReSharper.Features.Navigation.Core.RecentFiles
{
  public abstract class RecentFilesTracker
  {
    protected readonly ISolution mySolution;

    protected RecentFilesTracker(Lifetime lifetime, [NotNull] ISolution solution, DocumentManager documentManager, ChangeManager changeManager,
      ICommandProcessor commandProcessor, ITextControlManager textControlManager, IShellLocks shellLocks,
      ProjectModelElementPointerManager projectModelElementPointerManager, IPsiConfiguration configuration, OnSolutionCloseNotifier notifier,
      IEnumerable<IRecentFilesIgnoreProvider> ignoreFilesProvider)
    {
      mySolution = solution;
    }

    /// <summary>The file that the list names by the id, or null when there is none.</summary>
    [CanBeNull] protected abstract IProjectFile GetProjectFile([NotNull] string id);

    /// <summary>The name of the location in the list.</summary>
    [NotNull] protected abstract string GetId([NotNull] FileLocationInfo location);
  }
}
