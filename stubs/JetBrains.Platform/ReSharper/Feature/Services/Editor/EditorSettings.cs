// Stand-in for the platform's editor settings key.
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.Editor
{
  [SettingsKey(null, "Editor")]
  public class EditorSettings
  {
    [SettingsEntry(true, "Use CamelHumps")] public bool UseCamelHumps;
  }
}
