// Stand-in for the platform's module of the project model: a project or an assembly.
namespace JetBrains.ProjectModel
{
  public interface IModule : IProjectModelElement
  {
  }
}
