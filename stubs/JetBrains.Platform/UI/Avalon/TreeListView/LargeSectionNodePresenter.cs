// Stand-in for the platform's presenter of section heading nodes.
namespace JetBrains.UI.Avalon.TreeListView
{
  public class LargeSectionNodePresenter
  {
  }
}
