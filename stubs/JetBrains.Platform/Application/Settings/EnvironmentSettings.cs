// Stand-in for the platform's root settings key of the environment, the parent of the product's keys.
namespace JetBrains.Application.Settings
{
  [SettingsKey(null, "Environment settings")]
  public class EnvironmentSettings
  {
  }
}
