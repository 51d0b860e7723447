// Stand-in for the platform's kinds of debug directory entries, and of the PDBs they name.
namespace JetBrains.Metadata.Utils.PE.Directories
{
  public enum DebugInfoType
  {
    /// <summary>A CodeView entry: the PDB's path, signature and age.</summary>
    Codeview,
    /// <summary>A Misc entry.</summary>
    Misc,
    /// <summary>A Windows PDB (of a CodeView entry).</summary>
    Codeview40,
    /// <summary>A portable PDB (of a CodeView entry).</summary>
    Codeview50,
    EmbeddedPortable,
    Deterministic,
    /// <summary>The CodeView entry, as the internal loaded-assemblies dump names it.</summary>
    PDB = Codeview,
    /// <summary>A Windows PDB, as the internal loaded-assemblies dump names it.</summary>
    CodeView = Codeview40
  }
}
