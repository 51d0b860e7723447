using JetBrains.Util;
using JetBrains.Util.Extension;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking {
  /// <summary>
  /// The dock layout on request: at its default location (the layout settings) or as XML text.
  /// </summary>
  public partial class ActiProLayoutManager {
    /// <summary>
    /// Applies the layout of the settings to the dock site, as when it appeared.
    /// </summary>
    public void LoadLayout() {
      myLayoutSettingsManager.ApplyLayout.Fire();
    }

    public void SaveLayout() {
      var layout = SaveLayoutToString();
      if (!layout.IsNullOrEmpty())
        myLayoutSettingsManager.SaveLayout(layout);
    }

    /// <summary>
    /// The layout becomes the one in the settings and is applied.
    /// </summary>
    public void LoadLayoutFromString(string layout) {
      myLayoutSettingsManager.SaveLayout(layout);
      LoadLayout();
    }

    /// <summary>
    /// Null while there is no dock site.
    /// </summary>
    public string SaveLayoutToString() {
      var docksite = myDockingManager.DockSite.Value;
      return docksite == null ? null : myDockSiteLayoutSerializer.SaveToString(docksite);
    }
  }
}
