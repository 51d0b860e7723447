// Stand-in for the platform's settings key of text controls.
using JetBrains.Application.Settings;

namespace JetBrains.TextControl
{
  [SettingsKey(null, "Text control")]
  public class TextControlSettings
  {
    [SettingsEntry(true, "Highlight the current line")] public bool HighlightCurrentLine;
  }
}
