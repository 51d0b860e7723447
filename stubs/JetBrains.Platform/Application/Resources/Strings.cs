// Stand-in for the platform's strings; the table is missing, so each text is its key.
namespace JetBrains.Application.Resources
{
  public static class Strings
  {
    public static string EnvironmentOptionPageTitle => nameof(EnvironmentOptionPageTitle);
    public static string WebProxySettingsOptionPageTitle => nameof(WebProxySettingsOptionPageTitle);
  }
}
