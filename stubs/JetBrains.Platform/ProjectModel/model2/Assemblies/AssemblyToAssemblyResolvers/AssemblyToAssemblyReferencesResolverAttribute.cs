// Stand-in for the platform's mark of a resolver of assembly references, a solution part; lower priorities are asked first.
using JetBrains.Application.Parts;

namespace JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers
{
  public class AssemblyToAssemblyReferencesResolverAttribute : SolutionPartAttribute
  {
    public AssemblyToAssemblyReferencesResolverAttribute(int priority) { Priority = priority; }

    public int Priority { get; }
  }
}
