/*
 * Declares the stored theming settings under the dotPeek settings root: the color theme, which
 * defaults to Blue, and two flags, one for syncing to the VS theme and one for using window chrome
 * on the main window, both defaulting to true.
 */
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Theming;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.Settings;
using JetBrains.DotPeek.Theming;

namespace JetBrains.DotPeek.Theming
{
  [SettingsKey(typeof(DotPeekSettings), typeof(Strings), "DotPeeksThemingSettingDescription")]
  public class DotPeekThemeSettings
  {
    [SettingsEntry(Theme.Blue, typeof(Strings), "DotPeeksColorThemeSettingDescription")]
    public Theme ColorTheme;

    [SettingsEntry(true, typeof(Strings), "SyncToVisualStudioThemeSettingDescription")]
    public bool SyncToVsTheme;

    [SettingsEntry(true, typeof(Strings), "UseWindowChromeForTheMainWindowSettingDescription")]
    public bool UseMainWindowChrome;
  }
}
