// Stand-in for the platform's settings key of dialog windows: the parent of the keys that keep a window's place.
using JetBrains.Application.Settings;

namespace JetBrains.UI.Settings
{
  [SettingsKey(null, "Dialog windows")]
  public class DialogWindowsSettings
  {
  }
}
