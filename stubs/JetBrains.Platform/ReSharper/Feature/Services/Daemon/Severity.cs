// Stand-in for the platform's severity of a highlighting.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public enum Severity
  {
    INFO
  }
}
