/*
 * Declares a settings key, nested under EnvironmentSettings, that stores the integration tests
 * server's logging level and defaults it to verbose.
 */
namespace JetBrains.IntegrationTestsServer
{
  using JetBrains.Application.Settings;
  using JetBrains.Util;

  [SettingsKey(typeof(EnvironmentSettings), "IntegrationTestsServer settings")]
  public class IntegrationTestsServerSettingsKey
  {
    [SettingsEntry(LoggingLevel.VERBOSE, "LoggingLevel")]
    public LoggingLevel LoggingLevel;
  }
}
