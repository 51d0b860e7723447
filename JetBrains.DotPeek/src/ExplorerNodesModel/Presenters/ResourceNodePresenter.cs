/*
 * Shows resource nodes by the resource name from their disposition, with an icon chosen from the
 * extension that name implies.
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
  public class ResourceNodePresenter : ExplorerNodePresenterBase
  {
    private readonly FileIconsManager myIconsManager;

    public ResourceNodePresenter(FileIconsManager iconsManager)
    {
      myIconsManager = iconsManager;
    }

    public override bool IsApplicable(IExplorerNode node)
    {
      return node is ResourceNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      var resourceNode = node as ResourceNode;
      if (resourceNode == null)
        return;

      item.Images.Clear();
      var resourceName = resourceNode.Disposition.ResourceName;
      // The resource name is parsed as a path only for its extension, e.g. "app.ico" gives ".ico";
      // an unparsable name falls back to an empty extension.
      var predictFileName = FileSystemPath.TryParse(resourceName);
      item.Images.Add(myIconsManager.GetFileIcon(predictFileName == null ? "" : predictFileName.ExtensionWithDot));
      item.RichText = resourceName;
    }
  }
}
