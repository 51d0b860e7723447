// Stand-in for the platform's CLR event-tracing record of a module load that names the module's PDB.
using System;

namespace JetBrains.UI.SrcView.ProcessExplorer.ETW
{
  public class EtwClrModuleRecord_V2 : EtwClrModuleRecord_V0
  {
    public string ManagedPdbBuildPath { get; set; }
    public Guid ManagedPdbSignature { get; set; }
    public int ManagedPdbAge { get; set; }
  }
}
