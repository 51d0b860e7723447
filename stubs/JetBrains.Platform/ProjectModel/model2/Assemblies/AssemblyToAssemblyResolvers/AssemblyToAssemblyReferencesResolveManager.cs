// Stand-in for the platform's resolver of references between the solution's assemblies.
namespace JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers
{
  [SolutionComponent]
  public class AssemblyToAssemblyReferencesResolveManager
  {
  }
}
