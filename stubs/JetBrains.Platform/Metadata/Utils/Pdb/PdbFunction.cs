// Stand-in for the platform's function of a PDB: its sequence points.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.Pdb
{
  public class PdbFunction
  {
    public PdbFunction([NotNull] IList<PdbSequencePoint> sequencePoints) { SequencePoints = sequencePoints; }

    [NotNull] public IList<PdbSequencePoint> SequencePoints { get; }
  }
}
