// Stand-in for the platform's actions on the tree of a tree browser panel.
using JetBrains.TreeModels;

namespace JetBrains.IDE.TreeBrowser
{
  public interface ITreePanelActions
  {
    void ExpandAll();
    void CollapseAll();
    void FocusOn(TreeModelNode node);
  }
}
