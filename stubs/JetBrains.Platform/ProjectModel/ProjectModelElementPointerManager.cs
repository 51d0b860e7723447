// Stand-in for the platform's pointers to project-model elements, by which a location finds its file again.
namespace JetBrains.ProjectModel
{
  [SolutionComponent]
  public class ProjectModelElementPointerManager
  {
  }
}
