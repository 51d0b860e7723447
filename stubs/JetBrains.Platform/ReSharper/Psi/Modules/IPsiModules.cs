// Stand-in for the platform's modules of a solution.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ReSharper.Psi.Modules
{
  public interface IPsiModules
  {
    [CanBeNull] IPsiModule GetPrimaryPsiModule([NotNull] IAssembly assembly, [NotNull] TargetFrameworkId targetFrameworkId);

    [NotNull] IEnumerable<IPsiModule> GetModules();
  }
}
