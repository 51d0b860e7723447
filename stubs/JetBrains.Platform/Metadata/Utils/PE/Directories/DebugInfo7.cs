// Stand-in for the platform's debug directory entry of an assembly.
using System;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.PE.Directories
{
  public class DebugInfo7
  {
    public DebugInfo7(DebugInfoType type, [CanBeNull] string pdbFile, Guid signature, int age)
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
