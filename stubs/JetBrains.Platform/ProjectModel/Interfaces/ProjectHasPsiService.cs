// Stand-in for the platform's answer to whether a project gets a code model; the stand-in's solutions hold no projects.
namespace JetBrains.ProjectModel.Interfaces
{
  [SolutionComponent]
  public class ProjectHasPsiService : IProjectHasPsiService
  {
  }
}
