// Stand-in for the platform's PDB as read: the types' files, the functions' sequence points and the source-server data.
using JetBrains.Annotations;
using JetBrains.Util.DataStructures;

namespace JetBrains.Metadata.Utils.Pdb
{
  public class PdbFile
  {
    public PdbFile([NotNull] CompactOneToListMap<string, string> type2Files, [NotNull] PdbSourceFileInfo sourceFileInfo, [CanBeNull] SrcSrvInfo srcSrvInfo)
    {
      Type2Files = type2Files;
      SourceFileInfo = sourceFileInfo;
      SrcSrvInfo = srcSrvInfo;
    }

    /// <summary>The files of each type, by the type's name; portable PDBs name no types.</summary>
    [NotNull] public CompactOneToListMap<string, string> Type2Files { get; }
    [NotNull] public PdbSourceFileInfo SourceFileInfo { get; }
    /// <summary>The source-server stream of a Windows PDB; portable PDBs have none.</summary>
    [CanBeNull] public SrcSrvInfo SrcSrvInfo { get; }
  }
}
