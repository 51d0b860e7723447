// Stand-in for the platform's choice of the scheduler that loads a solution.
namespace JetBrains.ProjectModel.Tasks
{
  public interface ISolutionLoadTasksSchedulerProvider
  {
    ISolutionLoadTasksScheduler GetTasksScheduler();
  }
}
