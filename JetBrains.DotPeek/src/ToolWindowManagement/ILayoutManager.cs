namespace JetBrains.UI.Standalone.Docking
{
  /// <summary>
  /// The docked panel layout of the main window: kept at its default location, or handed over as
  /// XML text.
  /// </summary>
  public interface ILayoutManager
  {
    void LoadLayout();
    void SaveLayout();
    void LoadLayoutFromString(string layout);
    string SaveLayoutToString();
  }
}
