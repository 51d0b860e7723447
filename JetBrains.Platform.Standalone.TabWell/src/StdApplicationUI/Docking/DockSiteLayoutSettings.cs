/*
 * Declares the layout settings entry that stores the dock site's tool window layout as one XML
 * string, empty by default.
 */
using JetBrains.Application.Settings;
using JetBrains.UI.Settings;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  #region SettingsKeys

  [SettingsKey(typeof(LayoutSettings), "Location, size, state for tool windows managed by the DockSite.")]
  public class DockSiteLayoutSettings
  {
    [SettingsEntry("", "Layout XML")] public string Layout;
  }

  #endregion
}
