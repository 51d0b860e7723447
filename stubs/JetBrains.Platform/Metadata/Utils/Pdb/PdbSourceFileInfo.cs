// Stand-in for the platform's source information of a PDB: its functions by method token.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.Pdb
{
  public class PdbSourceFileInfo
  {
    public PdbSourceFileInfo([NotNull] IDictionary<int, PdbFunction> functions) { Functions = functions; }

    [NotNull] public IDictionary<int, PdbFunction> Functions { get; }
  }
}
