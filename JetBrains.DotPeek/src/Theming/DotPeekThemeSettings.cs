/*
 * Declares the stored theming settings: the colour theme, which defaults to Blue, and two switches
 * that both default to on.
 */
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Theming;
using JetBrains.DotPeek.Settings;

namespace JetBrains.DotPeek.Theming
{
  [SettingsKey(typeof(DotPeekSettings), "DotPeek's theming")]
  public class DotPeekThemeSettings
  {
    [SettingsEntry(Theme.Blue, "DotPeek's color theme")]
    public Theme ColorTheme;

    [SettingsEntry(true, "Sync to Visual Studio theme")]
    public bool SyncToVsTheme;

    [SettingsEntry(true, "Use window chrome for the main window")]
    public bool UseMainWindowChrome;
  }
}
