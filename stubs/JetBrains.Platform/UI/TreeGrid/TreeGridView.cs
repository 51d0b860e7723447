// Stand-in for the platform's tree grid: rows with children, columns, a filter and a selection.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;

namespace JetBrains.UI.TreeGrid
{
  public class TreeGridView : Control
  {
    public ObservableCollection<TreeGridColumnDefinition> ColumnDefinitions { get; } = new ObservableCollection<TreeGridColumnDefinition>();
    public ListSortDirection SortDirection { get; set; }
    public bool ShowColumnHeaders { get; set; }
    public bool AllowColumnResize { get; set; }
    public bool IsAsynchronious { get; set; }
    public IEnumerable ItemsSource { get; set; }
    public IChildrenProvider ChildrenProvider { get; set; }
    public IItemFilter Filter { get; set; }
    public object SelectedItem { get; set; }
    public IList SelectedItems { get; } = new List<object>();
    public object FocusedItem { get; set; }

    /// <summary>
    /// An empty body in this stub, unlike the platform's tree grid, which scrolls to the item.
    /// </summary>
    public void BringIntoView(object item) { }
  }
}
