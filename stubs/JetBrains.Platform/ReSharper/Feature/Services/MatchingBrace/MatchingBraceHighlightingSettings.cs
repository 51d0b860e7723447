// Stand-in for the platform's settings key of matching delimiter highlighting.
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.MatchingBrace
{
  [SettingsKey(null, "Matching delimiter highlighting")]
  public class MatchingBraceHighlightingSettings
  {
    [SettingsEntry(BraceMatchingPosition.External, "Sides of the caret's delimiter at which its match is highlighted")] public BraceMatchingPosition Position;
    [SettingsEntry(BraceMatchingStyle.Rectangle, "How the match is highlighted")] public BraceMatchingStyle Style;
  }
}
