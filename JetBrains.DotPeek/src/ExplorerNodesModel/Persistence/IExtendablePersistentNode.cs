/*
 * Declares a persistent node whose children can be added, removed or cleared.
 */
using System;
using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
    public interface IExtendablePersistentNode : IPersistentNode, IExplorerNode
    {
        /// <summary>
        /// AddChild hands a lifetime to the caller's factory and may return null.
        /// </summary>
        [CanBeNull]
        IPersistentNode AddChild(Func<JetBrains.DataFlow.Lifetime, IPersistentNode> nodeFactory);
        bool RemoveChild([NotNull] IPersistentNode node);

        void Clear();
    }
}
