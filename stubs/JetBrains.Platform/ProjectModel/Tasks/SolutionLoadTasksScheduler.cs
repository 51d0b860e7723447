// Stand-in for the platform's scheduler of the steps that load a solution; the stand-in opens a solution in one step.
namespace JetBrains.ProjectModel.Tasks
{
  [SolutionComponent]
  public class SolutionLoadTasksScheduler : ISolutionLoadTasksScheduler
  {
  }
}
