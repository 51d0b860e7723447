// Stand-in for the platform's source-server stream of a Windows PDB.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.Pdb
{
  public class SrcSrvInfo
  {
    [NotNull] public IDictionary<string, string> Variables { get; } = new Dictionary<string, string>();
    [NotNull] public IDictionary<string, string> Ini { get; } = new Dictionary<string, string>();
    [NotNull] public IList<string> FileComponents { get; } = new List<string>();
  }
}
