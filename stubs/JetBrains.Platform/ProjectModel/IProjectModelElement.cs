// Stand-in for the platform's element of the project model.
namespace JetBrains.ProjectModel
{
  public interface IProjectModelElement
  {
  }
}
