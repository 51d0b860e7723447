// Stand-in for the platform's settings key of code highlighting.
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  [SettingsKey(null, "Code highlighting")]
  public class HighlightingSettings
  {
    [SettingsEntry(true, "Colour identifiers")] public bool IdentifierHighlightingEnabled;
  }
}
