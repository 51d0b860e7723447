// Stand-in for the platform's reference of one assembly to another, resolved among the assemblies of the solution.
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyToAssemblyReference
  {
    [NotNull] IAssembly Owner { get; }

    [NotNull] AssemblyNameInfo AssemblyName { get; }

    [CanBeNull] IAssembly ResolveResult();
  }
}
