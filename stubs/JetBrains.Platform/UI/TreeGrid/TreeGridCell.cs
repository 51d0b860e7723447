// Stand-in for the platform's cell of a tree grid.
using System.Windows.Controls;

namespace JetBrains.UI.TreeGrid
{
  public class TreeGridCell : ContentControl
  {
  }
}
