/*
 * Registers a solution component that stands in for the solution-analysis indicator and does
 * nothing: every status callback has an empty body.
 */
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Daemon.Impl;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  [SolutionComponent]
  public class DummySolutionAnalysisIndicator : SolutionAnalysisIndicator
  {
    public override void EnsureInitialized()
    {
    }

    public override void CacheLocked()
    {
    }

    public override void CacheNotLocked()
    {
    }

    public override void CacheIOProblem()
    {
    }

    /// <summary>
    /// Returns null rather than an indicator, so a caller gets no progress object for the loading
    /// task.
    /// </summary>
    public override IProgressIndicator ShowLoadingProgress(string taskName)
    {
      return null;
    }

    public override void StartAnalyzingChanges()
    {
    }

    public override void AnalyzingFile(IProjectFile file)
    {
    }

    public override void AnalyzingFilesCompleted()
    {
    }

    public override void AnalyzingFilesInterrupted()
    {
    }
  }
}
