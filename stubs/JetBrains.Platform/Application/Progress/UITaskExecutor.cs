// Stand-in for the platform's runner of tasks with progress: the task runs here and now, and false tells that it was cancelled.
using System;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.Application.Progress
{
  [SolutionComponent]
  public class UITaskExecutor
  {
    [NotNull] public UITaskExecutor SingleThreaded => this;

    public bool ExecuteTask([NotNull] string title, TaskCancelable cancelable, [NotNull] Action<IProgressIndicator> task)
    {
      try
      {
        task(NullProgressIndicator.Instance);
        return true;
      }
      catch (OperationCanceledException)
      {
        return false;
      }
    }
  }
}
