// Stand-in for the platform's maker of navigation points into files got through PDB files.
namespace JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Models
{
  public class ExternalSourcesPointsProvider
  {
  }
}
