using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Components;

namespace JetBrains.Standalone.Shell.Components.Fonts
{
  /// <summary>
  /// Reads and writes a font kept under the settings key of <see cref="CodeFontSettings"/>.
  /// </summary>
  public static class FontSettingsUtil
  {
    /// <summary>
    /// The stored font, or null when no family is stored.
    /// </summary>
    [CanBeNull]
    public static JetFont GetValue<TKey>([NotNull] IContextBoundSettingsStore settings) where TKey : CodeFontSettings
    {
      var family = settings.GetValue((CodeFontSettings x) => x.FontFamilyName);
      if (string.IsNullOrEmpty(family))
        return null;
      return new JetFont(family, settings.GetValue((CodeFontSettings x) => x.EmSizeInDip), (JetFontStyles) settings.GetValue((CodeFontSettings x) => x.Style));
    }

    public static void SetValue<TKey>([NotNull] IContextBoundSettingsStore settings, [NotNull] JetFont font) where TKey : CodeFontSettings
    {
      settings.SetValue((CodeFontSettings x) => x.FontFamilyName, font.FontFamilyName);
      settings.SetValue((CodeFontSettings x) => x.EmSizeInDip, font.EmSizeInDip);
      settings.SetValue((CodeFontSettings x) => x.Style, (int) font.Style);
    }
  }
}
