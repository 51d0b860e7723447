/*
 * Application settings key, nested under the dotPeek settings, that stores the external diff
 * tool's path and its argument template.
 */
using JetBrains.Application.Settings;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.Settings;
using JetBrains.Util;

namespace JetBrains.DotPeek.Diff {
  [SettingsKey(typeof(DotPeekSettings), typeof(Strings), nameof(Strings.DotPeekDiffSettingDescription))]
  public class DotPeekDiffSettings {
    /// <summary>
    /// The default is empty, which fails the navigator's check, so the first diff opens the tool
    /// dialog.
    /// </summary>
    [SettingsEntry("", typeof(Strings), nameof(Strings.DotPeekDiffToolPathSettingDescription))]
    public FileSystemPath DiffToolPath;

    /// <summary>
    /// By default the old file is passed as $1 and the new file as $2, in that order.
    /// </summary>
    [SettingsEntry("$1 $2", typeof(Strings), nameof(Strings.DotPeekDiffToolCommandLineArgumentsSettingDescription))]
    public string DiffToolCommandLineArguments;
  }
}
