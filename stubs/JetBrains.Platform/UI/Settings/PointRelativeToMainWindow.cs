// Stand-in for the platform's point relative to the main window: an offset from the main window's centre.
using System.Windows;

namespace JetBrains.UI.Settings
{
  public struct PointRelativeToMainWindow
  {
    public Vector Value { get; set; }
  }
}
