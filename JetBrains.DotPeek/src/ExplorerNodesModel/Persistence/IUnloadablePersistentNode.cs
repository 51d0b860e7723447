/*
 * Declares a persistent node whose loaded state can be read and set.
 */
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
    public interface IUnloadablePersistentNode : IPersistentNode, IExplorerNode
    {
        bool Loaded { get; set; }
    }
}
