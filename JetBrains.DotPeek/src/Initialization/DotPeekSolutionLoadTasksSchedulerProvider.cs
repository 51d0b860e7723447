/*
 * Replaces the default solution-load scheduler with an asynchronous one at normal priority,
 * building a new scheduler on each GetTasksScheduler call around the injected locks.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Tasks;
using JetBrains.Util.Threading.Tasks;
using JetBrains.Annotations;

namespace JetBrains.DotPeek.Initialization;

[ShellComponent(Instantiation.DemandAnyThreadSafe)]
public class DotPeekSolutionLoadTasksSchedulerProvider([NotNull] IShellLocks locks)
  : SolutionLoadTasksSchedulerProviderImpl(locks)
{
  public override ISolutionLoadTasksScheduler GetTasksScheduler()
  {
    return new SolutionLoadTasksSchedulerAsync(Locks, TaskPriority.Normal);
  }
}
