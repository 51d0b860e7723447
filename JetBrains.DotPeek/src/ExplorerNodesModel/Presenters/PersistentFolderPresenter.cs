/*
 * Shows persistent folder nodes by their full path, with an icon that reflects both whether the
 * folder is loaded and whether it is expanded.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes;
using JetBrains.DotPeek.src;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class PersistentFolderPresenter : ExplorerNodePresenterBase
  {
    public override bool IsApplicable(IExplorerNode node)
    {
      return node is PersistentFolderNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      var folderNode = node as PersistentFolderNode;
      if (folderNode == null)
        return;

      item.RichText = folderNode.Path.FullPath;

      // Loaded state comes first: an unloaded folder shows the unloaded icon whether or not it is
      // expanded, and only loaded folders switch between opened and closed.
      var icon = folderNode.Loaded
        ? (state.Expanded ? DotPeekIcons.FolderOpened : DotPeekIcons.FolderClosed)
        : DotPeekIcons.FolderUnloaded;

      item.Images.Clear();
      item.Images.Add(icon);
    }
  }
}
