// Stand-in for the platform's debug directory entry of an assembly.
using System;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE.Directories
{
  public class DebugInfo7
  {
    public DebugInfo7(DebugInfoType type, [CanBeNull] string pdbFile, Guid signature, int ageOrTimestamp)
    {
      Type = type;
      PdbFile = pdbFile;
      Signature = signature;
      AgeOrTimestamp = ageOrTimestamp;
    }

    public DebugInfoType Type { get; }
    [CanBeNull] public string PdbFile { get; }
    public Guid Signature { get; }
    /// <summary>The age of a CodeView entry; the time stamp of the others.</summary>
    public int AgeOrTimestamp { get; }

    public int Age => AgeOrTimestamp;
  }
}
