/*
 * Declares a settings key under the environment settings that holds five boolean display options
 * for the standalone text control, where only the two scrollbar options default to true.
 */
using JetBrains.Application.Settings;
using JetBrains.TextControl;

namespace JetBrains.Standalone.TextControl
{
  [SettingsKey(typeof (EnvironmentSettings), "Standalone text control settings")]
  public class StandaloneTextControlSettings
  {
    [SettingsEntry(false, "Word Wrap")]
    public bool WordWrap;

    [SettingsEntry(false, "Show line numbers")]
    public bool ShowLineNumbers;

    [SettingsEntry(false, "Show whitespaces")]
    public bool ShowWhitespaces;

    [SettingsEntry(true, "Show vertical scrollbar")]
    public bool ShowVerticalScrollbar;

    [SettingsEntry(true, "Show horizontal scrollbar")]
    public bool ShowHorizontalScrollbar;
  }
}
