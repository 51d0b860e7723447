using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes
{
  /// <summary>
  /// An assembly file that the user put in the tree; saved with the tree.
  /// </summary>
  public sealed class PersistentAssemblyFileNode : PersistentFileSystemNode, IAssemblyFileNode
  {
    public PersistentAssemblyFileNode(Lifetime lifetime, FileSystemPath path, IAssemblyExplorerModel model, IPersistentNode parent, bool loaded)
      : base(lifetime, path, model, parent, loaded)
    {
    }
  }
}
