// Stand-in for the platform's maker of navigation points into files got through PDB files: a component of the solution, which the PDB navigation provider is given.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Models
{
  [SolutionComponent]
  public class ExternalSourcesPointsProvider
  {
  }
}
