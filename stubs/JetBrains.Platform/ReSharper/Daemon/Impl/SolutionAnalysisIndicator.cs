// Stand-in for the platform's indicator of solution-wide analysis: what it shows at each step of the analysis.
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Daemon.Impl
{
  public abstract class SolutionAnalysisIndicator
  {
    public abstract void EnsureInitialized();
    public abstract void CacheLocked();
    public abstract void CacheNotLocked();
    public abstract void CacheIOProblem();
    [CanBeNull] public abstract IProgressIndicator ShowLoadingProgress([NotNull] string taskName);
    public abstract void StartAnalyzingChanges();
    public abstract void AnalyzingFile([NotNull] IProjectFile file);
    public abstract void AnalyzingFilesCompleted();
    public abstract void AnalyzingFilesInterrupted();
  }
}
