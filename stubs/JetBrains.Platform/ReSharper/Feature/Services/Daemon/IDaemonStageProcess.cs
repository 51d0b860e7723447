// Stand-in for the platform's work of one daemon stage on one file.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public interface IDaemonStageProcess
  {
  }
}
