// Stand-in for the platform's project of a solution: it holds project files.
namespace JetBrains.ProjectModel
{
  public interface IProject : IProjectModelElement
  {
  }
}
