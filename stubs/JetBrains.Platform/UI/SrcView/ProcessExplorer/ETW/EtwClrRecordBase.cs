// Stand-in for the platform's CLR event-tracing record.
namespace JetBrains.UI.SrcView.ProcessExplorer.ETW
{
  public abstract class EtwClrRecordBase
  {
  }
}
