// Stand-in for the platform's assemblies of a solution, as its users see them.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyCollection
  {
    [NotNull] IList<IAssembly> GetAllAssemblies();
  }
}
