// Stand-in for the platform's column of a tree grid.
using System.Windows;

namespace JetBrains.UI.TreeGrid
{
  /// <summary>
  /// Plain auto-properties here, with no change notification.
  /// </summary>
  public class TreeGridColumnDefinition
  {
    public object Header { get; set; }
    public bool HasExpander { get; set; }
    public bool Focusable { get; set; }
    public DataTemplate CellTemplate { get; set; }
    public GridLength MinWidth { get; set; }
    public GridLength Width { get; set; }
    public bool Sortable { get; set; }
    public SortDescription SortDescription { get; set; }
  }
}
