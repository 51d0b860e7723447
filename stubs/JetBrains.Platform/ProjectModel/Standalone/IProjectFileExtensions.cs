// Stand-in for the platform's extensions of project files by kind of project.
namespace JetBrains.ProjectModel.Standalone
{
  public interface IProjectFileExtensions
  {
  }
}
