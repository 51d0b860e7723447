// Stand-in for the platform's stage that collects usages; other stages are ordered against it.
namespace JetBrains.ReSharper.Daemon.UsageChecking
{
  public class CollectUsagesStage
  {
  }
}
