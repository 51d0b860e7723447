// Stand-in for the platform's extender of the container of a solution's components.
namespace JetBrains.ProjectModel.Impl
{
  public interface ISolutionComponentContainerExtender
  {
  }
}
