// Stand-in for the platform's help system: the topic asked for goes to the log; there is no help viewer.
using JetBrains.Annotations;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.UI.Help
{
  [ShellComponent]
  public class HelpSystem
  {
    public enum HelpKind
    {
      Default
    }

    public void ShowHelp([NotNull] string topic, HelpKind kind) => Logger.LogMessage(LoggingLevel.INFO, "Help topic: {0}", topic);

    /// <summary>Shows the product's page of the help id; false when there is none.</summary>
    public bool ShowProductHelp([NotNull] string helpId) => ShowProductHelp(helpId, "");

    /// <summary>Shows the product's page of the help id, at the anchor when one is given; false when there is none.</summary>
    public bool ShowProductHelp([NotNull] string helpId, [NotNull] string anchor)
    {
      Logger.LogMessage(LoggingLevel.INFO, "Help topic: {0}", helpId);
      return true;
    }
  }
}
