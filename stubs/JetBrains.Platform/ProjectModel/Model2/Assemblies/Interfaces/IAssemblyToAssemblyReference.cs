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

    /// <summary>The row of the reference in its owner's metadata.</summary>
    Metadata.Access.MetadataToken Token { get; }

    /// <summary>True while its owner is among the assemblies of the solution.</summary>
    bool IsValid();
  }
}
