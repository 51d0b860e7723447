// Stand-in for the platform's provider of sources got through PDB files: a component of the solution, which the PDB navigation provider is given.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.ExternalSources.Pdb
{
  [SolutionComponent]
  public class PdbExternalSourcesProvider
  {
  }
}
