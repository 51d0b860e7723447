// Stand-in for the platform's log event: what one logged line holds.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util.Logging
{
  public class LogEvent
  {
    public LogEvent([NotNull] string category, LoggingLevel level, [NotNull] string message, [CanBeNull] Exception exception)
    {
      Category = category;
      Level = level;
      Message = message;
      Exception = exception;
    }

    [NotNull] public string Category { get; }
    public LoggingLevel Level { get; }
    [NotNull] public string Message { get; }
    [CanBeNull] public Exception Exception { get; }

    public override string ToString() => string.Format("{0:HH:mm:ss.fff} |{1}| {2} | {3}", DateTime.Now, Level.ToString()[0], Category, Message) + (Exception == null ? "" : Environment.NewLine + Exception);
  }
}
