// Stand-in for the platform's code-model module: one per assembly of the solution.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ReSharper.Psi
{
  public interface IPsiModule
  {
    [NotNull] string Name { get; }

    [NotNull] IAssembly ContainingAssembly { get; }

    [NotNull] TargetFrameworkId TargetFrameworkId { get; }

    [NotNull] INamespace GlobalNamespace { get; }

    [NotNull] PredefinedType GetPredefinedType();
  }
}
