// Stand-in for the platform's kinds of debug directory entries.
namespace JetBrains.Metadata.Utils.PE.Directories
{
  public enum DebugInfoType
  {
    /// <summary>CodeView data of a Windows PDB.</summary>
    Codeview40,
    /// <summary>CodeView data of a portable PDB.</summary>
    Codeview50,
    EmbeddedPortable,
    Deterministic
  }
}
