// Stand-in for the platform's settings key of the status bar's memory-usage indicator.
using JetBrains.Application.Settings;

namespace JetBrains.Application.UI.StdApplicationUI.StatusBar
{
  [SettingsKey(null, "Memory usage indicator")]
  public class MemoryUsageIndicatorSettings
  {
    [SettingsEntry(false, "Show managed memory usage in the status bar")] public bool IsVisible;
  }
}
