/*
 * Declares a persisted explorer node with read-only persistent children and a lifetime for
 * transient ones.
 */
using JetBrains.Annotations;
using JetBrains.dataStructures;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
    public interface IPersistentNode : IExplorerNode
    {
        [NotNull]
        IReadOnlyList<IPersistentNode> PersistentChildren { get; }

        /// <summary>
        /// Redeclares Parent with the narrower persistent type, hiding the IExplorerNode member of
        /// the same name.
        /// </summary>
        [CanBeNull]
        IPersistentNode Parent { get; }

        [NotNull]
        Lifetime TransientChildrenLifetime { get; }
    }
}
