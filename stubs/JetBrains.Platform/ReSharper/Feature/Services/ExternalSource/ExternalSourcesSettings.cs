// Stand-in for the platform's settings key of code outside the solution: how navigation reaches it.
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.ExternalSource
{
  [SettingsKey(null, "External sources")]
  public class ExternalSourcesSettings
  {
    [SettingsEntry(ExternalSourcesNavigationMode.DISASSEMBLER, "Navigation to external sources")] public ExternalSourcesNavigationMode NavigationMode;
  }
}
