// Stand-in for the platform's provider of sources got through PDB files.
namespace JetBrains.ReSharper.ExternalSources.Pdb
{
  public class PdbExternalSourcesProvider
  {
  }
}
