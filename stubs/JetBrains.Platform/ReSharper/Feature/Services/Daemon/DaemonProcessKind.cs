// Stand-in for the platform's kind of daemon run (visible document, solution analysis, ...).
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public enum DaemonProcessKind
  {
  }
}
