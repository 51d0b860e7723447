/*
 * Routes symbol-file log messages to the navigation log. Failure and information messages are both
 * formatted with string.Format and logged the same way, so the log does not tell them apart.
 */
using JetBrains.Application;
using JetBrains.Symbols;

namespace JetBrains.DotPeek.ReSharper
{
  [ShellComponent]
  public class PdbSpecificLogger : DefaultPdbSpecificLogger
  {
    private readonly NavigationLog myNavigationLog;

    public PdbSpecificLogger(NavigationLog navigationLog)
    {
      myNavigationLog = navigationLog;
    }

    public override void LogFailure(string format, params object[] args)
    {
      myNavigationLog.Log(string.Format(format, args));
    }

    public override void LogInformation(string format, params object[] args)
    {
      myNavigationLog.Log(string.Format(format, args));
    }
  }
}
