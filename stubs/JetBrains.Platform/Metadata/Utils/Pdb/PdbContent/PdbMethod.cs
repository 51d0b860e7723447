// Stand-in for the platform's method of a PDB's content: its token and sequence points.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.Pdb.PdbContent
{
  public class PdbMethod
  {
    public PdbMethod(int token) { Token = token; }

    public int Token { get; }

    [NotNull] public IList<PdbSequencePoint> SequencePoints { get; } = new List<PdbSequencePoint>();
  }
}
