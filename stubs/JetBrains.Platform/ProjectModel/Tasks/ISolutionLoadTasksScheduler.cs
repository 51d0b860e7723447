// Stand-in for the platform's scheduler of the steps that load a solution.
namespace JetBrains.ProjectModel.Tasks
{
  public interface ISolutionLoadTasksScheduler
  {
  }
}
