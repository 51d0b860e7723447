// Stand-in for the platform's separator node of a tree list view.
namespace JetBrains.UI.Avalon.TreeListView
{
  public class TreeSeparator
  {
  }
}
