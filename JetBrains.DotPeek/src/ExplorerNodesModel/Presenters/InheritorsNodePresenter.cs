/*
 * Shows the inheritors node with the "subtypes" image and an italic "Inheritors" label; nothing
 * shown depends on the node's content.
 */
using System.ComponentModel.Design;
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
  public class InheritorsNodePresenter : ExplorerNodePresenterBase
  {
    public override bool IsApplicable(IExplorerNode node)
    {
      return node is InheritorsNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      item.Images.Clear();
      // The image is resolved by name from this presenter's assembly, which must contain a
      // "subtypes" image.
      item.Images.Add(ImageLoader.GetImage("subtypes", GetType().Assembly));
      item.RichText = new RichText("Inheritors", new TextStyle(System.Drawing.FontStyle.Italic));
    }
  }
}
