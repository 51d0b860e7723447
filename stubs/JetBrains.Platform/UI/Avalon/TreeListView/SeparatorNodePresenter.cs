// Stand-in for the platform's presenter of separator nodes.
namespace JetBrains.UI.Avalon.TreeListView
{
  public class SeparatorNodePresenter
  {
  }
}
