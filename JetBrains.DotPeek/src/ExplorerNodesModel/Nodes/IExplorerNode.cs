/*
 * Declares the explorer tree's core contracts: a model exposing the solution, a persistent root
 * and two change signals; a node that knows its parent, model and children; and a node tied to a
 * file system path.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
    public interface IAssemblyExplorerModel
    {
        JetBrains.ProjectModel.ISolution Solution { get; }
        /// <summary>
        /// Root is itself an extendable persistent node, so top-level entries go through its
        /// AddChild.
        /// </summary>
        DotPeek.ExplorerNodesModel.Persistence.IExtendablePersistentNode Root { get; }
        JetBrains.DataFlow.ISimpleSignal PersistentModelChanged { get; }
        JetBrains.DataFlow.ISimpleSignal ModelChanged { get; }
    }

    public interface IExplorerNode
    {
        [CanBeNull]
        IExplorerNode Parent { get; }

        [NotNull]
        JetBrains.DotPeek.ExplorerNodesModel.Nodes.IAssemblyExplorerModel Model { get; }

        ICollection<JetBrains.DotPeek.ExplorerNodesModel.Nodes.IExplorerNode> GetChildren();

        bool HasChildren();
    }

    public interface IFileSystemPathNode : JetBrains.DotPeek.ExplorerNodesModel.Nodes.IExplorerNode
    {
        [NotNull]
        FileSystemPath Path { get; }
    }
}
