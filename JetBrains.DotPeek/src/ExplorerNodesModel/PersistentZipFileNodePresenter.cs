/*
 * Draws persistent zip file nodes in the explorer tree. The text is the file name, and the icon is
 * one of three zip folder icons, chosen by whether the node is loaded and whether it is expanded.
 */
using System.Drawing;
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.NodeProviders;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.src;
using JetBrains.TreeModels;
using JetBrains.UI.RichText;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
  [DotPeekApplicableProvider]
  public class PersistentZipFileNodePresenter : IExplorerNodePresenter
  {
    public bool IsApplicable(IExplorerNode node)
    {
      return node is PersistentZipFileNode;
    }

    public void Present(JetBrains.DotPeek.ExplorerNodesModel.Nodes.IExplorerNode node, IPresentableItem item, TreeModelNode structureElement, PresentationState state)
    {
      var zipNode = node as PersistentZipFileNode;
      // Any other kind of node is left as it was.
      if (zipNode == null)
        return;

      item.RichText = new RichText(zipNode.Path.Name);

      Image image;
      // An unloaded node gets the unloaded icon whether or not it is expanded.
      if (zipNode.Loaded)
        image = state.Expanded ? DotPeekIcons.ZipFolderOpened : DotPeekIcons.ZipFolderClosed;
      else
        image = DotPeekIcons.ZipFolderUnloaded;

      // Clearing first leaves exactly one image on the item.
      item.Images.Clear();
      item.Images.Add(image);
    }
  }
}
