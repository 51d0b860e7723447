// Stand-in for Actipro's property grid: shows the properties of the selected object.
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.PropertyGrid
{
  public class PropertyGrid : Control
  {
    public object SelectedObject { get; set; }
    public bool IsSummaryVisible { get; set; }
    public bool IsReadOnly { get; set; }
  }
}
