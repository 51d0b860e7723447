/*
 * Declares a provider that supplies children for the explorer nodes it accepts, with two separate
 * child checks and a hook for gathering load work.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Progress;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.UI.TreeView;
using JetBrains.CommonControls;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
    public interface IExplorerNodesProvider
    {
        bool IsApplicable(IExplorerNode explorerNode);

        ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode);
        bool HasChildren(IExplorerNode explorerNode);
        bool HasChildrenFast(IExplorerNode explorerNode);

        /// <summary>
        /// Actions, each taking a progress indicator, are appended to the caller's list rather than
        /// returned.
        /// </summary>
        bool CollectLoadActions(IExplorerNode explorerNode, List<Action<IProgressIndicator>> actions);
    }
}
