// Stand-in for the platform's debug directory entry of an assembly.
using System;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils.PE.Directories;

namespace JetBrains.Metadata.Debug.Pdb
{
  public class DebugInfo
  {
    public DebugInfo(DebugInfoType type, [CanBeNull] string pdbFile, Guid signature, int age)
    {
      Type = type;
      PdbFile = pdbFile;
      Signature = signature;
      Age = age;
    }

    public DebugInfoType Type { get; }
    [CanBeNull] public string PdbFile { get; }
    public Guid Signature { get; }
    public int Age { get; }
  }
}
