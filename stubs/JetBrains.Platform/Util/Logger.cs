// Stand-in for the platform's logger: messages at or above the level set by JETLOGLEVEL (default INFO) go to standard error.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public enum LoggingLevel { OFF = 0, FATAL = 1, ERROR = 2, WARN = 3, INFO = 4, VERBOSE = 5, TRACE = 6 }

  public interface ILogger
  {
    string Category { get; }
    bool IsEnabled(LoggingLevel level);
    void Log(LoggingLevel level, string message, Exception exception = null);
  }
}

namespace JetBrains.Util
{
  public static class ILoggerEx
  {
    public static void LogMessage([NotNull] this ILogger logger, LoggingLevel level, [NotNull] string message, params object[] args)
      => logger.Log(level, args.Length == 0 ? message : string.Format(message, args));

    public static void Verbose([NotNull] this ILogger logger, [NotNull] string message, params object[] args) => logger.LogMessage(LoggingLevel.VERBOSE, message, args);

    public static void Info([NotNull] this ILogger logger, [NotNull] string message, params object[] args) => logger.LogMessage(LoggingLevel.INFO, message, args);

    public static void Warn([NotNull] this ILogger logger, [NotNull] string message, params object[] args) => logger.LogMessage(LoggingLevel.WARN, message, args);

    public static void Error([NotNull] this ILogger logger, [NotNull] string message, params object[] args) => logger.LogMessage(LoggingLevel.ERROR, message, args);

    public static void LogAssertion([NotNull] this ILogger logger, [NotNull] string message, params object[] args) => logger.LogMessage(LoggingLevel.ERROR, "Assertion: " + message, args);

    public static void LogException([NotNull] this ILogger logger, [NotNull] Exception exception) => logger.Log(LoggingLevel.ERROR, exception.Message, exception);

    public static void LogException([NotNull] this ILogger logger, LoggingLevel level, [NotNull] Exception exception, [NotNull] string message) => logger.Log(level, message, exception);

    public static void Error([NotNull] this ILogger logger, [NotNull] Exception exception) => logger.LogException(exception);

    public static void LogExceptionSilently([NotNull] this ILogger logger, [NotNull] Exception exception) => logger.Log(LoggingLevel.WARN, exception.Message, exception);

    public static void Catch([NotNull] this ILogger logger, [NotNull] Action action)
    {
      try { action(); }
      catch (Exception ex) { logger.LogException(ex); }
    }

    public static T Catch<T>([NotNull] this ILogger logger, [NotNull] Func<T> func)
    {
      try { return func(); }
      catch (Exception ex) { logger.LogException(ex); return default(T); }
    }

    public static void CatchSilent([NotNull] this ILogger logger, [NotNull] Action action)
    {
      try { action(); }
      catch (Exception ex) { logger.LogExceptionSilently(ex); }
    }

    /// <summary>Runs the action; a failure is logged as an algorithm error and goes no further.</summary>
    public static void CatchAsAlgorithmError([NotNull] ILogger logger, [NotNull] Action action)
    {
      try { action(); }
      catch (Exception ex) { logger.Log(LoggingLevel.ERROR, "Algorithm error: " + ex.Message, ex); }
    }
  }
}

namespace JetBrains.Util.Logging
{
  public static class Logger
  {
    private static readonly object ourLock = new object();
    private static readonly LoggingLevel ourLevel = ReadLevel();

    [NotNull] public static readonly ILogger Interface = new TextLogger("Default");

    private static LoggingLevel ReadLevel()
    {
      LoggingLevel level;
      return Enum.TryParse(Environment.GetEnvironmentVariable("JETLOGLEVEL") ?? "", true, out level) ? level : LoggingLevel.INFO;
    }

    [NotNull] public static ILogger GetLogger([NotNull] Type type) => new TextLogger(type.FullName);

    [NotNull] public static ILogger GetLogger<T>() => GetLogger(typeof(T));

    [NotNull] public static ILogger GetLogger([NotNull] string category) => new TextLogger(category);

    /// <summary>Set by a caller that wants logs in files; the stand-in logs to files only through listeners such as <see cref="FileLogEventListener"/>.</summary>
    public static bool IsFileLoggingEnabled { get; set; }

    /// <summary>The log file of the given name in the temporary folder's log folder.</summary>
    [NotNull] public static FileSystemPath GetDefaultLogFile([NotNull] string name) => FileSystemPath.Parse(System.IO.Path.GetTempPath()).Combine("JetLogs").Combine(name + ".log");

    internal static void Write(string category, LoggingLevel level, string message, Exception exception)
    {
      LogManager.Instance.Dispatch(new LogEvent(category, level, message, exception));
      if (level > ourLevel) return;
      lock (ourLock)
      {
        Console.Error.WriteLine("{0:HH:mm:ss.fff} |{1}| {2} | {3}", DateTime.Now, level.ToString()[0], category, message);
        if (exception != null) Console.Error.WriteLine(exception);
      }
    }

    [StringFormatMethod("message")]
    public static void LogMessage(LoggingLevel level, [NotNull] string message, params object[] args)
      => Interface.Log(level, args.Length == 0 ? message : string.Format(message, args));

    [StringFormatMethod("message")]
    public static void LogMessage([NotNull] string message, params object[] args) => LogMessage(LoggingLevel.INFO, message, args);

    public static void LogError([NotNull] string message) => Interface.Log(LoggingLevel.ERROR, message);

    [StringFormatMethod("message")]
    public static void LogError([NotNull] string message, params object[] args) => LogMessage(LoggingLevel.ERROR, message, args);

    public static void LogException([NotNull] Exception exception) => Interface.LogException(exception);

    public static void LogException([NotNull] string message, [NotNull] Exception exception) => Interface.Log(LoggingLevel.ERROR, message, exception);

    public static void LogExceptionSilently([NotNull] Exception exception) => Interface.Log(LoggingLevel.WARN, exception.Message, exception);

    public static void Catch([NotNull] Action action) => Interface.Catch(action);

    public static T Catch<T>([NotNull] Func<T> func) => Interface.Catch(func);

    public static void CatchSilent([NotNull] Action action) => Interface.CatchSilent(action);

    /// <summary>The function's value; its default when it throws, which is logged quietly.</summary>
    public static T CatchSilent<T>([NotNull] Func<T> func)
    {
      try { return func(); }
      catch (Exception ex) { Interface.LogExceptionSilently(ex); return default(T); }
    }

    public static void CatchIgnore([NotNull] Action action)
    {
      try { action(); } catch { }
    }

    public static void Verbose(string message, params object[] args) => LogMessage(LoggingLevel.VERBOSE, message, args);

    public static void Error(string message, params object[] args) => LogMessage(LoggingLevel.ERROR, message, args);

    private class TextLogger : ILogger
    {
      public TextLogger(string category) { Category = category; }
      public string Category { get; }
      public bool IsEnabled(LoggingLevel level) => level <= ourLevel;
      public void Log(LoggingLevel level, string message, Exception exception = null) => Write(Category, level, message, exception);
    }
  }
}
