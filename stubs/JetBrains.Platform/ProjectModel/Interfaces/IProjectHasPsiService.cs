// Stand-in for the platform's answer to whether a project gets a code model.
namespace JetBrains.ProjectModel.Interfaces
{
  public interface IProjectHasPsiService
  {
  }
}
