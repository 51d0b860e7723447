// Stand-in for the platform's log manager: listeners that receive every logged event of their level, whatever the console's level.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Util.Logging
{
  public class LogManager
  {
    private readonly List<KeyValuePair<ILogEventListener, LoggingLevel>> myListeners = new List<KeyValuePair<ILogEventListener, LoggingLevel>>();

    [NotNull] public static LogManager Instance { get; } = new LogManager();

    /// <summary>The listener receives the events at or above the level while the lifetime lasts.</summary>
    public void AddOmnipresentLogger([NotNull] Lifetime lifetime, [NotNull] ILogEventListener listener, LoggingLevel level)
    {
      var entry = new KeyValuePair<ILogEventListener, LoggingLevel>(listener, level);
      lock (myListeners) myListeners.Add(entry);
      lifetime.AddAction(() => { lock (myListeners) myListeners.Remove(entry); });
    }

    internal void Dispatch([NotNull] LogEvent logEvent)
    {
      KeyValuePair<ILogEventListener, LoggingLevel>[] listeners;
      lock (myListeners) listeners = myListeners.ToArray();
      foreach (var listener in listeners)
        if (logEvent.Level <= listener.Value)
          listener.Key.OnLogEvent(logEvent);
    }
  }
}
