// Stand-in for the platform's log listener: receives the logged events at or above its level.
using JetBrains.Annotations;

namespace JetBrains.Util.Logging
{
  public interface ILogEventListener
  {
    void OnLogEvent([NotNull] LogEvent logEvent);
  }
}
