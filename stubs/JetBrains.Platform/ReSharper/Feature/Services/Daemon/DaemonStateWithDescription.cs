// Stand-in for the platform's daemon state together with the text that explains it.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public class DaemonStateWithDescription
  {
    public DaemonStateWithDescription(DaemonState state)
    {
      State = state;
    }

    public DaemonState State { get; }
  }
}
