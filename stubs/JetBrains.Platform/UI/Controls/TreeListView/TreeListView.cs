// Stand-in for the platform's tree list view: a WPF list view whose items may have children.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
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

    public bool IsHeaderVisible { get; set; } = true;

    [CanBeNull] public Binding ChildrenBinding { get; set; }

    [NotNull] public GridViewColumnCollection Columns => ((GridView) View).Columns;

    public void Select([NotNull] IEnumerable<object> items) => SelectedItem = items.FirstOrDefault();
  }
}
