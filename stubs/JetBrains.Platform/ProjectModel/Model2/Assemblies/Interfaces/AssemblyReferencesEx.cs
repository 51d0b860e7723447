// Stand-in for the platform's helpers over the references of an assembly.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Metadata.Reader.API;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public static class AssemblyReferencesEx
  {
    [NotNull]
    public static IEnumerable<IAssemblyToAssemblyReference> GetAssemblyReferences([NotNull] this IAssembly assembly, [NotNull] UniversalModuleReferenceContext context) => assembly.GetReferences();

    /// <summary>The assembly of the solution that the reference resolves to.</summary>
    [CanBeNull]
    public static IAssembly GetModuleToAssemblyResolveResult([NotNull] this IAssemblyToAssemblyReference reference) => reference.ResolveResult();
  }
}
