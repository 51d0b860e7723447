// Stand-in for the platform's log of PDB lookups: it writes to the program's log; the program's parts add other sinks.
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Symbols
{
  public class DefaultPdbSpecificLogger
  {
    public virtual void LogFailure(string format, params object[] args) => Logger.LogMessage(LoggingLevel.WARN, format, args);

    public virtual void LogInformation(string format, params object[] args) => Logger.LogMessage(LoggingLevel.INFO, format, args);
  }
}
