// Stand-in for the platform's strings: the texts that the program shows.
namespace JetBrains.Application.Resources
{
  public static class Strings
  {
    public static string EnvironmentOptionPageTitle => "Environment";
    public static string WebProxySettingsOptionPageTitle => "Web Proxy Settings";
  }
}
