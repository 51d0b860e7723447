/*
 * Shows the resources folder node with a fixed "Resources" label and a resources-folder icon that
 * switches between opened and closed with the tree's expanded state.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.src;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class ResourcesFolderPresenter : ExplorerNodePresenterBase
  {
    public override bool IsApplicable(IExplorerNode node)
    {
      return node is ResourcesFolderNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      item.Images.Clear();

      item.Images.Add(state.Expanded ? DotPeekIcons.FolderResourcesOpened : DotPeekIcons.FolderResourcesClosed);
      item.RichText = "Resources";
    }
  }
}
