// Stand-in for the platform's root settings key of the environment.
namespace JetBrains.Application.Settings
{
  [SettingsKey(null, "Environment settings")]
  public class EnvironmentSettings
  {
  }
}
