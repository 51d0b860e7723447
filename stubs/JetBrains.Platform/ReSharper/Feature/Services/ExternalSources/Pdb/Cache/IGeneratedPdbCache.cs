// Stand-in for the platform's cache of generated PDBs, laid out as a symbol store.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache
{
  public interface IGeneratedPdbCache
  {
    /// <summary>The PDB of that name and signature when it was generated before; else null.</summary>
    [CanBeNull] FileSystemPath TryGetExistingPdbFile([NotNull] string pdbFileName, [NotNull] string pdbSignature);

    /// <summary>Where the PDB of that name and signature is written.</summary>
    [NotNull] FileSystemPath GetPdbFilePath([NotNull] string pdbFileName, [NotNull] string pdbSignature);
  }
}
