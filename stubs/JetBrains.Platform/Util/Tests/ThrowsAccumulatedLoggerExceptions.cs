// Stand-in for the platform's exception trap: gathers the errors logged while it lives, and throws those still held when it ends.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util.Logging;

namespace JetBrains.Util.Tests
{
  public class ThrowsAccumulatedLoggerExceptions : IDisposable, ILogEventListener
  {
    private readonly LifetimeDefinition myLifetime = Lifetimes.Define();

    public ThrowsAccumulatedLoggerExceptions()
    {
      LogManager.Instance.AddOmnipresentLogger(myLifetime.Lifetime, this, LoggingLevel.ERROR);
    }

    /// <summary>The errors logged since the last recycling; an error logged without an exception is held as one with its message.</summary>
    [NotNull] public CompoundException LoggedExceptions { get; private set; } = new CompoundException();

    public event EventHandler ExceptionLogged;

    void ILogEventListener.OnLogEvent(LogEvent logEvent)
    {
      lock (this) LoggedExceptions.Exceptions.Add(logEvent.Exception ?? new Exception(logEvent.Message));
      ExceptionLogged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The errors held so far; the trap starts again empty.</summary>
    [NotNull]
    public CompoundException RecycleLoggedExceptions()
    {
      lock (this)
      {
        var logged = LoggedExceptions;
        LoggedExceptions = new CompoundException();
        return logged;
      }
    }

    public void Dispose()
    {
      myLifetime.Terminate();
      var logged = RecycleLoggedExceptions();
      if (logged.Exceptions.Count > 0) throw logged;
    }
  }
}
