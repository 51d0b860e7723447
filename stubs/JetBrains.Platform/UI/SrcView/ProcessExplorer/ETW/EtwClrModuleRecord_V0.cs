// Stand-in for the platform's CLR event-tracing record of a module load.
namespace JetBrains.UI.SrcView.ProcessExplorer.ETW
{
  public class EtwClrModuleRecord_V0 : EtwClrRecordBase
  {
    public string ModuleILPath { get; set; }
  }
}
