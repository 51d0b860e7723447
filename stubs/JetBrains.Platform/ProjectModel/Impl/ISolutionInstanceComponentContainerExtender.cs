// Stand-in for the platform's extender of the container of a solution instance's components.
namespace JetBrains.ProjectModel.Impl
{
  public interface ISolutionInstanceComponentContainerExtender
  {
  }
}
