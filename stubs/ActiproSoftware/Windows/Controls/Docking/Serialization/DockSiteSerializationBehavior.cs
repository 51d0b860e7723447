// Stand-in for Actipro's choice of what a dock-site layout holds.
namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
  public enum DockSiteSerializationBehavior { All, SaveDockingWindowsOnly }
}
