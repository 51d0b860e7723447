// Stand-in for the platform's assembly of the solution: its name, its files, its references and the module its types are read from.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;
using JetBrains.ReSharper.Psi;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssembly : IModule
  {
    [NotNull] AssemblyNameInfo AssemblyName { get; }

    [NotNull] string Name { get; }

    [NotNull] string FullAssemblyName { get; }

    System.Guid Mvid { get; }

    [NotNull] TargetFrameworkId TargetFrameworkId { get; }

    [NotNull] IList<IAssemblyFile> GetFiles();

    [NotNull] IList<IAssemblyToAssemblyReference> GetReferences();

    [NotNull] IPsiModule PsiModule { get; }

    /// <summary>True while the assembly is among the assemblies of the solution.</summary>
    bool IsValid();
  }
}
