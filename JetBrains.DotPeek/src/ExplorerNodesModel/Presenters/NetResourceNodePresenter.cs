/*
 * Shows .NET resource entry nodes by entry name, with an icon picked from the file extension that
 * the name implies.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.FileIcons;
using JetBrains.UI.TreeView;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class NetResourceNodePresenter : ExplorerNodePresenterBase
  {
    private readonly FileIconsManager myFileIconsManager;

    public NetResourceNodePresenter(FileIconsManager fileIconsManager)
    {
      myFileIconsManager = fileIconsManager;
    }

    public override bool IsApplicable(IExplorerNode node)
    {
      return node is NetResourceEntryNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      var netResourceNode = node as NetResourceEntryNode;
      if (netResourceNode == null)
        return;

      item.Images.Clear();
      // The name is parsed as a path only to get its extension, e.g. "Strings.resources" gives
      // ".resources"; if parsing fails, an empty extension is passed to the icon manager.
      var predictFileName = FileSystemPath.TryParse(netResourceNode.EntryName);
      item.Images.Add(myFileIconsManager.GetFileIcon(predictFileName == null ? "" : predictFileName.ExtensionWithDot));
      item.RichText = netResourceNode.EntryName;
    }
  }
}
