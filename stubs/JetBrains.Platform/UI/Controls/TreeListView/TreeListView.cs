// Stand-in for the platform's tree list view: a WPF list view whose items may have children.
using System.Windows.Controls;
using JetBrains.Annotations;

namespace JetBrains.UI.Controls.TreeListView
{
  public class TreeListView : ListView
  {
    public TreeListView() { View = new GridView(); }

    public bool AutoSizeColumns { get; set; }

    public bool AllowMultiselect
    {
      get { return SelectionMode != SelectionMode.Single; }
      set { SelectionMode = value ? SelectionMode.Extended : SelectionMode.Single; }
    }

    [NotNull] public GridViewColumnCollection Columns => ((GridView) View).Columns;
  }
}
