// Stand-in for the platform's store of a tree browser panel's preview layout.
using System.Windows.Forms;

namespace JetBrains.IDE.TreeBrowser
{
  public interface ITreeModelBrowserPanelPersistance
  {
    bool LoadPreviewVisible(bool defaultValue);
    void SavePreviewVisible(bool value);
    Orientation LoadPreviewOrientation(Orientation defaultValue);
    void SavePreviewOrientation(Orientation value);
    int LoadPreviewSplitterPosition(Orientation orientation, int defaultValue);
    void SavePreviewSplitterPosition(Orientation orientation, int value);
  }
}
