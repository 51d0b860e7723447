// Stand-in for the platform's user-interface settings key.
using JetBrains.Application.Settings;

namespace JetBrains.Application.UI.Utils
{
  [SettingsKey(null, "User interface")]
  public class UserInterfaceSettings
  {
    [SettingsEntry("NotSet", "Name of the keyboard shortcut scheme")] public string ShortcutSchemeName;
    [SettingsEntry(false, "Use the Visual Studio icons")] public bool UseVsIcons;
  }
}
