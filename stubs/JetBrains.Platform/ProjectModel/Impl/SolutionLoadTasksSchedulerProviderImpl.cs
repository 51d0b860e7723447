// Stand-in for the platform's choice of the scheduler that loads a solution; a product's component says which.
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.ProjectModel.Tasks;

namespace JetBrains.ProjectModel.Impl
{
  public abstract class SolutionLoadTasksSchedulerProviderImpl : ISolutionLoadTasksSchedulerProvider
  {
    protected SolutionLoadTasksSchedulerProviderImpl([NotNull] IShellLocks locks) { Locks = locks; }

    [NotNull] protected IShellLocks Locks { get; }

    public abstract ISolutionLoadTasksScheduler GetTasksScheduler();
  }
}
