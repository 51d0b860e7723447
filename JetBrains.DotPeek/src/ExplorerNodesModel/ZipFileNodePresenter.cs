/*
 * Sets the label and icon of zip file nodes: the file name as text and a single zip folder icon.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.NodeProviders;
using JetBrains.DotPeek.src;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
  [DotPeekApplicableProvider]
  public class ZipFileNodePresenter : IExplorerNodePresenter
  {
    public bool IsApplicable(IExplorerNode node)
    {
      return node is ZipFileNode;
    }

    public void Present(IExplorerNode node, IPresentableItem item, TreeModelNode structureElement, PresentationState state)
    {
      var zipFileNode = node as ZipFileNode;
      if (zipFileNode == null)
        return;

      // Only the name part of the path is shown, not the full location.
      item.RichText = zipFileNode.Path.Name;
      item.Images.Clear();
      // The image list is cleared first, so exactly one icon remains, and that icon follows the
      // node's expanded state.
      item.Images.Add(state.Expanded ? DotPeekIcons.ZipFolderOpened : DotPeekIcons.ZipFolderUnloaded);
    }
  }
}
