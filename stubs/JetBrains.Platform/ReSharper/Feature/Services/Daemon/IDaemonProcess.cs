// Stand-in for the platform's daemon run over one file, which its stages' processes belong to.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public interface IDaemonProcess
  {
  }
}
