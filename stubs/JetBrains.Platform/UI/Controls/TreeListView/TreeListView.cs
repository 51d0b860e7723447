// Stand-in for the platform's tree list view: a WPF list view whose items may have children.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using JetBrains.Annotations;

namespace JetBrains.UI.Controls.TreeListView
{
  public class TreeListView : ListView
  {
    public TreeListView()
    {
      View = new GridView();
      base.SelectionChanged += (sender, args) => SelectionChanged?.Invoke(sender, args);
    }

    public new event RoutedEventHandler SelectionChanged;

    public bool IsHeaderVisible { get; set; }

    /// <summary>The binding that gives an item's children.</summary>
    public BindingBase ChildrenBinding { get; set; }

    public bool AutoSizeColumns { get; set; }

    public bool AllowMultiselect
    {
      get { return SelectionMode != SelectionMode.Single; }
      set { SelectionMode = value ? SelectionMode.Extended : SelectionMode.Single; }
    }

    [NotNull] public GridViewColumnCollection Columns => ((GridView) View).Columns;

    /// <summary>Selects the items in place of the selection (the first of them where one item is selected at a time).</summary>
    public void Select([NotNull] IEnumerable<object> items)
    {
      UnselectAll();
      foreach (var item in items)
      {
        if (SelectionMode == SelectionMode.Single)
        {
          SelectedItem = item;
          return;
        }
        SelectedItems.Add(item);
      }
    }
  }
}
