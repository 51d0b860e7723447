// Stand-in for the platform's levels of detail of reading a PDB.
namespace JetBrains.Metadata.Utils.Pdb
{
  public enum PdbParseLevel
  {
    Everything
  }
}
