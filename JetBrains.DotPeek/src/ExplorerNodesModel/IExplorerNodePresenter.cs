/*
 * Declares how an explorer node is matched to a presenter and rendered into a tree item.
 */
using JetBrains.UI.TreeView;
using JetBrains.TreeModels;
using JetBrains.CommonControls;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
    public interface IExplorerNodePresenter
    {
        bool IsApplicable(IExplorerNode node);
        /// <summary>
        /// Present receives the node, the item to fill, its tree element and the presentation state
        /// together.
        /// </summary>
        void Present(IExplorerNode node, IPresentableItem item, TreeModelNode structureElement, PresentationState state);

    }
}
