// Stand-in for the platform's notice that the solution is closing; here the solution's lifetime ends instead.
namespace JetBrains.ProjectModel
{
  [SolutionComponent]
  public class OnSolutionCloseNotifier
  {
  }
}
