/*
 * A WPF tree grid that lists IProcessTreeItem rows in three columns: Process, Flags and Path. Each
 * cell binds to the item's NameColumn, FlagsColumn or PathColumn property. The Process and Path
 * columns sort with comparers that put group nodes before other rows in ascending order, then
 * compare the plain cell text case-insensitively. Children are loaded lazily from each item's
 * Children list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.Controls;
using JetBrains.UI.TreeGrid;
using JetBrains.UI.Controls.TreeListView;
using JetBrains.Util;
using JetBrains.UI.Icons;
using JetBrains.Util.Special;
using SortDescription = JetBrains.UI.TreeGrid.SortDescription;

namespace JetBrains.DotPeek.ProcessExplorer
{
	public class ProcessExplorerTreeGridView : TreeGridView
	{
		/// <summary>
		/// When no explicit style is set, the coerce callback falls back to the resource keyed by
		/// the TreeGridView type, so this subclass reuses the base grid's look.
		/// </summary>
		static ProcessExplorerTreeGridView()
      {
				FrameworkElement.StyleProperty.OverrideMetadata(typeof(ProcessExplorerTreeGridView),
											new FrameworkPropertyMetadata(null, (o, value) => value ?? ((ProcessExplorerTreeGridView)o).FindResource(typeof(TreeGridView))));
      }

			/// <summary>
			/// The processes sequence becomes the top-level rows. Deeper rows come from the
			/// ChildrenProvider set below.
			/// </summary>
			public ProcessExplorerTreeGridView(IEnumerable<IProcessTreeItem> processes)
			{

        // This is the only column with an expander, so the tree hierarchy is drawn in the Process
        // column.
        ColumnDefinitions.Add(new TreeGridColumnDefinition
				                {
                          Header = "Process",
                          HasExpander                    =               true,
                          Focusable =                    false,
                          CellTemplate = new DataTemplateDelegate(
                             () => { var result = new ContentPresenter();
                                     result.SetBinding(ContentControl.ContentProperty, new Binding("NameColumn"));
                                     return result; 
                             }),

                          MinWidth =                     new GridLength(100, GridUnitType.Pixel),
                          Width =                        GridLength.Auto,
                          Sortable = true,
                          SortDescription = new SortDescription(new DelegateComparer((x, y) => {
                            var item1 = x as IProcessTreeItem;
                            var item2 = y as IProcessTreeItem;
                            if (item1 == null || item2 == null)
                              return 0;
                            // SortDirection is read on each comparison, so the current direction
                            // applies. It scales only the group-versus-other result: ascending
                            // gives -1 for a group compared with a process, and descending gives
                            // +1. The text comparison below is not scaled.
                            var direction = SortDirection == ListSortDirection.Descending ? -1 : 1;
                            if (item1 is ProcessTreeGroupNode && !(item2 is ProcessTreeGroupNode))
                              return -1*direction;
                            if (!(item1 is ProcessTreeGroupNode) && item2 is ProcessTreeGroupNode)
                              return direction;
                            // Rows without a name cell compare as equal to any other row.
                            if (item1.NameColumn == null || item2.NameColumn == null)
                              return 0;
                            // The plain text is compared with invariant culture, ignoring case, so
                            // "explorer" and "Explorer" compare as equal and "abc" comes before
                            // "ABD".
                            return string.Compare(item1.NameColumn.RichText.ToString(false), item2.NameColumn.RichText.ToString(false), StringComparison.InvariantCultureIgnoreCase);
                            }))
				                });

			  // The Flags column is not sortable. It has a 30-pixel minimum and sizes itself to
			  // its content.
			  ColumnDefinitions.Add(new TreeGridColumnDefinition
			                        {
			                          Header = "Flags",
                                Focusable =                    false,
                                CellTemplate = new DataTemplateDelegate(
                                   () => {
                                           var result = new ContentPresenter();
                                           result.SetBinding(ContentControl.ContentProperty, new Binding("FlagsColumn"));
                                           return result; 
                                   }),
                                MinWidth =                     new GridLength(30, GridUnitType.Pixel),
                                Width =                        GridLength.Auto
			                        });
        // Star width makes the Path column take whatever width the other two columns leave.
        ColumnDefinitions.Add(new TreeGridColumnDefinition
        {
                                Header =                       "Path",
                                Focusable =                    false,
                                CellTemplate = new DataTemplateDelegate(
                                   () => { var result = new ContentPresenter();
                                           result.SetBinding(ContentControl.ContentProperty, new Binding("PathColumn"));
                                           return result; 
                                   }),
                                MinWidth =                     GridLength.Auto,
                                Width =                        new GridLength(1, GridUnitType.Star),
                                Sortable = true,
                                SortDescription = new SortDescription(new DelegateComparer((x, y) => {
                                  var item1 = x as IProcessTreeItem;
                                  var item2 = y as IProcessTreeItem;
                                  if (item1 == null || item2 == null)
                                    return 0;
                                  // Same ordering as the Process column, applied to PathColumn.
                                  // Rows with a null path cell, such as app domains, compare as
                                  // equal to any other row.
                                  var direction = SortDirection == ListSortDirection.Descending ? -1 : 1;
                                  if (item1 is ProcessTreeGroupNode && !(item2 is ProcessTreeGroupNode))
                                    return - 1 * direction;
                                  if (!(item1 is ProcessTreeGroupNode) && item2 is ProcessTreeGroupNode)
                                    return direction;
                                  if (item1.PathColumn == null || item2.PathColumn == null)
                                    return 0;
                                  return string.Compare(item1.PathColumn.RichText.ToString(false), item2.PathColumn.RichText.ToString(false), StringComparison.InvariantCultureIgnoreCase);
                              }))
                              });

			  ShowColumnHeaders = true;
			  AllowColumnResize = true;
			  
				ItemsSource = processes;
        
				// A row counts as having children only while its list is non-empty. The list is
				// read when the row is expanded.
				ChildrenProvider = new ChildrenProvider<IProcessTreeItem>(view => view.Children, view => view.Children.Count > 0, true);
			}
		}
}
