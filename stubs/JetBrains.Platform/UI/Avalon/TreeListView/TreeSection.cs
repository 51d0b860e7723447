// Stand-in for the platform's section heading node of a tree list view.
namespace JetBrains.UI.Avalon.TreeListView
{
  public class TreeSection
  {
  }
}
