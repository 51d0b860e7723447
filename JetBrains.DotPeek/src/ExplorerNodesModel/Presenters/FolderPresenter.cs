/*
 * Shows an ordinary folder node by its last path segment, with an opened or closed folder icon
 * that follows the expanded state.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.src;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class FolderPresenter : ExplorerNodePresenterBase
  {
    public override bool IsApplicable(IExplorerNode node)
    {
      return node is FolderNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      var folderNode = node as FolderNode;
      if (folderNode == null)
        return;

      // Only the name is shown, unlike persistent folders, which show the full path, so nested
      // folders get short labels.
      item.RichText = folderNode.Path.Name;

      item.Images.Clear();
      item.Images.Add(state.Expanded ? DotPeekIcons.FolderOpened : DotPeekIcons.FolderClosed);
    }
  }
}
