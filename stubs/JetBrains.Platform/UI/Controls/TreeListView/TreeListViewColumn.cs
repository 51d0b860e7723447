// Stand-in for the platform's column of a tree list view.
using System.Windows.Controls;

namespace JetBrains.UI.Controls.TreeListView
{
  public class TreeListViewColumn : GridViewColumn
  {
  }
}
