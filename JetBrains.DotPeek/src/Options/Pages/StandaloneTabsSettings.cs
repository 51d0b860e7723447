using JetBrains.Application.Settings;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  /// <summary>
  /// How the document tabs of the standalone tab well behave; the Tabs options page edits them.
  /// </summary>
  [SettingsKey(null, "Document tabs")]
  public class StandaloneTabsSettings
  {
    [SettingsEntry(true, "Open new documents in the preview tab")] public bool EnablePreviewTab;
    [SettingsEntry(false, "Insert new tabs to the right of the existing tabs")] public bool InsertNewTabsAfterExistingTabs;
    [SettingsEntry(true, "Show the pin button in unpinned tabs")] public bool ShowPinButton;
    [SettingsEntry(true, "Colour the tabs to tell how their code is presented")] public bool IndicateNavigationProvider;
  }
}
