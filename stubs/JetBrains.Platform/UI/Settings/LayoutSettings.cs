// Stand-in for the platform's layout settings key: the parent of the window and tool-window layout settings.
using JetBrains.Application.Settings;

namespace JetBrains.UI.Settings
{
  [SettingsKey(null, "Layout of windows")]
  public class LayoutSettings
  {
  }
}
