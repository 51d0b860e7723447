// Stand-in for the platform's settings schema as the default-settings layers take it.
namespace JetBrains.Application.Settings
{
  public interface ISettingsSchema
  {
  }
}
