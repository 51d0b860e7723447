// Stand-in for the platform's handler asked before the solution closes.
namespace JetBrains.ProjectModel
{
  public interface IQuerySolutionCloseHandler
  {
  }
}
