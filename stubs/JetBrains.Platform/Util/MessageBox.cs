// Stand-in for the platform's message box: the message goes to the log, as there is no window to show it in.
using JetBrains.Annotations;
using JetBrains.Util.Logging;

namespace JetBrains.Util
{
  public static class MessageBox
  {
    public static void ShowError([NotNull] string text, [NotNull] string caption) => Logger.LogMessage(LoggingLevel.ERROR, "{0}: {1}", caption, text);

    public static void ShowError([NotNull] string text) => Logger.LogMessage(LoggingLevel.ERROR, "{0}", text);

    public static void ShowInfo([NotNull] string text) => Logger.LogMessage(LoggingLevel.INFO, "{0}", text);

    public static void ShowInfo([NotNull] string text, [NotNull] string caption) => Logger.LogMessage(LoggingLevel.INFO, "{0}: {1}", caption, text);
  }
}
