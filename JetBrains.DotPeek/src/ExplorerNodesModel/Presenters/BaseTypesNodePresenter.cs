/*
 * Shows the base types node with the "supertypes" image and an italic "Base types" label; nothing
 * shown depends on the node's content.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.src;
using JetBrains.UI;
using JetBrains.UI.RichText;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class BaseTypesNodePresenter : ExplorerNodePresenterBase
  {
    public override bool IsApplicable(IExplorerNode node)
    {
      return node is BaseTypesNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      item.Images.Clear();
      // The image is looked up by name in this presenter's own assembly, found through
      // GetType().Assembly.
      item.Images.Add(ImageLoader.GetImage("supertypes", GetType().Assembly));
      item.RichText = new RichText("Base types", new TextStyle(System.Drawing.FontStyle.Italic));
    }
  }
}
