// Stand-in for the platform's state of the daemon on a file (why it does or doesn't run).
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public enum DaemonState
  {
    SourcesWithErrors
  }
}
