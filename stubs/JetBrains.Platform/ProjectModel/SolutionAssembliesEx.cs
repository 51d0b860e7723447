// Stand-in for the platform's access to the assemblies of a solution.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ProjectModel
{
  public static class SolutionAssembliesEx
  {
    [NotNull] public static IReadOnlyList<IAssembly> GetAllAssemblies([NotNull] this ISolution solution) => solution.GetComponent<AssemblyCollection>().GetAllAssemblies().ToList();
  }
}
