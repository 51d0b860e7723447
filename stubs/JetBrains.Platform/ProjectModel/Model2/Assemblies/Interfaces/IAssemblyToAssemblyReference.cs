// Stand-in for the platform's reference of one assembly to another, resolved among the assemblies of the solution.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.References;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyToAssemblyReference : IProjectModelElement
  {
    [NotNull] IAssembly Owner { get; }

    [NotNull] AssemblyReferenceTarget ReferenceTarget { get; }

    [CanBeNull] IAssembly ResolveResult();
  }
}
