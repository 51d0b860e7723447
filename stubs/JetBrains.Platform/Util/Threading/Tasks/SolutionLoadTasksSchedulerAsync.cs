// Stand-in for the platform's scheduler that loads a solution in steps queued at a priority; the stand-in opens a solution in one step.
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.ProjectModel.Tasks;

namespace JetBrains.Util.Threading.Tasks
{
  public class SolutionLoadTasksSchedulerAsync : ISolutionLoadTasksScheduler
  {
    public SolutionLoadTasksSchedulerAsync([NotNull] IShellLocks locks, TaskPriority priority) { }
  }
}
