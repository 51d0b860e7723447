using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes
{
  /// <summary>
  /// A folder that the user put in the tree; saved with the tree, its content read from disk.
  /// </summary>
  public sealed class PersistentFolderNode : PersistentFileSystemNode, IFileSystemFolderNode
  {
    public PersistentFolderNode(Lifetime lifetime, FileSystemPath path, IAssemblyExplorerModel model, IPersistentNode parent, bool loaded)
      : base(lifetime, path, model, parent, loaded)
    {
    }
  }
}
