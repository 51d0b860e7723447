// Stand-in for Actipro's docking window container: the tab group that holds docking windows, one of them selected.
using System.Linq;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
  public class DockingWindowContainer : ItemsControl
  {
    public DockingWindow SelectedWindow => Items.OfType<DockingWindow>().FirstOrDefault(w => (bool) w.GetValue(DockingWindow.IsSelectedProperty)) ?? Items.OfType<DockingWindow>().FirstOrDefault();

    public void FocusSelectedWindow() => SelectedWindow?.Focus();
  }
}
