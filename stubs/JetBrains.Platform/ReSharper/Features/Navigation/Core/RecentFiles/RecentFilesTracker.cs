// Stand-in for the platform's recent-files list: a product's tracker says how a file is named in the list and found again by that name.
// Each file that opens in a text control of the solution goes first in the list, under the id that the product's tracker gives its
// location; the list is kept in the settings, so it stays across starts, and its entries are found again through the product's tracker.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.changes;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.Settings;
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
    private const int MaxCount = 20;

    protected readonly ISolution mySolution;
    [NotNull] private readonly IContextBoundSettingsStore mySettings;

    protected RecentFilesTracker(Lifetime lifetime, [NotNull] ISolution solution, DocumentManager documentManager, ChangeManager changeManager,
      ICommandProcessor commandProcessor, ITextControlManager textControlManager, IShellLocks shellLocks,
      ProjectModelElementPointerManager projectModelElementPointerManager, IPsiConfiguration configuration, OnSolutionCloseNotifier notifier,
      IEnumerable<IRecentFilesIgnoreProvider> ignoreFilesProvider)
    {
      mySolution = solution;
      mySettings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
      textControlManager.TextControls.AddRemove.Advise(lifetime, args =>
      {
        var projectFile = args.IsAdding ? documentManager.TryGetProjectFile(args.Value.Document) : null;
        if (projectFile == null) return;
        var id = GetId(new FileLocationInfo(projectFile));
        mySettings.SetValue((RecentFilesSettings s) => s.Ids, string.Join("\n", new[] { id }.Concat(Ids.Where(other => other != id)).Take(MaxCount)));
      });
    }

    /// <summary>The ids of the files of the list, the one opened last first.</summary>
    [NotNull] public IList<string> Ids => mySettings.GetValue((RecentFilesSettings s) => s.Ids).Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

    /// <summary>The files of the list that are found again by their ids, the one opened last first.</summary>
    [NotNull] public IList<IProjectFile> GetRecentFiles() => Ids.Select(GetProjectFile).Where(file => file != null).ToList();

    /// <summary>The file that the list names by the id, or null when there is none.</summary>
    [CanBeNull] protected abstract IProjectFile GetProjectFile([NotNull] string id);

    /// <summary>The name of the location in the list.</summary>
    [NotNull] protected abstract string GetId([NotNull] FileLocationInfo location);
  }

  [SettingsKey(null, "Recent files")]
  public class RecentFilesSettings
  {
    [SettingsEntry("", "The ids of the files opened last, the last one first, a line each")] public string Ids;
  }
}
