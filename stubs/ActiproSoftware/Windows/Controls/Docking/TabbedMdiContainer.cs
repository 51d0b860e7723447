// Stand-in for Actipro's tabbed MDI container: the tab group of document windows.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public class TabbedMdiContainer : DockingWindowContainer
  {
  }
}
