// Stand-in for the platform's message box: the message goes to the log and, where WPF loads, to a WPF message box over the
// active window.
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using JetBrains.Application.Environment;
using JetBrains.Util.Logging;

namespace JetBrains.Util
{
  public static class MessageBox
  {
    public static void ShowError([NotNull] string text, [NotNull] string caption) => Show(LoggingLevel.ERROR, text, caption);

    public static void ShowError([NotNull] string text) => Show(LoggingLevel.ERROR, text, "");

    public static void ShowInfo([NotNull] string text) => Show(LoggingLevel.INFO, text, "");

    public static void ShowInfo([NotNull] string text, [NotNull] string caption) => Show(LoggingLevel.INFO, text, caption);

    private static void Show(LoggingLevel level, [NotNull] string text, [NotNull] string caption)
    {
      Logger.LogMessage(level, "{0}", caption.Length == 0 ? text : caption + ": " + text);
      if (WpfHost.Loads)
        ShowWpf(level, text, caption);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ShowWpf(LoggingLevel level, [NotNull] string text, [NotNull] string caption)
      => System.Windows.MessageBox.Show(text, caption, System.Windows.MessageBoxButton.OK,
        level == LoggingLevel.ERROR ? System.Windows.MessageBoxImage.Error : System.Windows.MessageBoxImage.Information);
  }
}
