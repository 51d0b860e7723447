// Stand-in for the platform's filter of the "why is the daemon off" notice: the base lets every state through.
using JetBrains.ReSharper.Feature.Services.Daemon;

namespace JetBrains.ReSharper.Daemon.Actions
{
  public class WhyNoDaemonActionFilter
  {
    public virtual bool ShowWhyNoDaemon(DaemonStateWithDescription stateWithDescription)
    {
      return true;
    }
  }
}
