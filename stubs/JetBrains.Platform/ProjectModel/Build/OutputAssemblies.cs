// Stand-in for the platform's cache of the assemblies that a solution's projects build; the stand-in builds none.
namespace JetBrains.ProjectModel.Build
{
  [SolutionComponent]
  public class OutputAssemblies
  {
  }
}
