/*
 * Defines an environment-level settings key that holds the server's logging level.
 */
using JetBrains.Application.Settings;
using JetBrains.Util;

namespace JetBrains.IntegrationTestsServer.Server
{
  [SettingsKey(typeof (EnvironmentSettings), "IntegrationTestsServer settings")]
  public class IntegrationTestsServerSettingsKey
  {
    /// <summary>
    /// Defaults to VERBOSE when no stored value overrides it.
    /// </summary>
    [SettingsEntry(LoggingLevel.VERBOSE, "LoggingLevel")]
    public LoggingLevel LoggingLevel;
  }
}
