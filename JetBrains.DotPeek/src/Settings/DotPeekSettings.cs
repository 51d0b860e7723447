using System.Reflection;
using JetBrains.Application.Settings;
using JetBrains.DotPeek.Resources;

namespace JetBrains.DotPeek.Settings
{
  // ReSharper disable once UnusedType.Global
  [SettingsKey(typeof(Missing), typeof (Strings), nameof (Strings.DotPeekSpecificSettingsSettingDescription))]
  public class DotPeekSettings
  {
  }
}
