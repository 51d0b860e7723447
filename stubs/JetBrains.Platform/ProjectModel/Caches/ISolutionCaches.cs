// Stand-in for the platform's caches of a solution.
namespace JetBrains.ProjectModel.Caches
{
  public interface ISolutionCaches
  {
  }
}
