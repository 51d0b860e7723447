using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes
{
  /// <summary>
  /// A folder that the user put in the tree; saved with the tree, its content read from disk.
  /// </summary>
  public sealed class PersistentFolderNode : UnloadablePersistentExplorerNode, IFileSystemFolderNode
  {
    private readonly FileSystemPath myPath;

    public PersistentFolderNode(Lifetime lifetime, FileSystemPath path, IAssemblyExplorerModel model, IPersistentNode parent, bool loaded)
      : base(lifetime, model, parent, loaded)
    {
      myPath = path;
    }

    public FileSystemPath Path
    {
      get { return myPath; }
    }

    public override bool Equals(object obj)
    {
      var other = obj as PersistentFolderNode;
      return other != null && myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myPath.GetHashCode();
    }
  }
}
