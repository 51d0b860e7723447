using JetBrains.Application.Settings;

namespace JetBrains.Standalone.Shell.Components.Fonts
{
  /// <summary>
  /// The font of the code views; no family means the theme's default code font.
  /// </summary>
  [SettingsKey(null, "Code font")]
  public class CodeFontSettings
  {
    [SettingsEntry(null, "Font family")] public string FontFamilyName;

    [SettingsEntry(0.0, "Font size in device-independent pixels")] public double EmSizeInDip;

    [SettingsEntry(0, "Font style")] public int Style;
  }
}
