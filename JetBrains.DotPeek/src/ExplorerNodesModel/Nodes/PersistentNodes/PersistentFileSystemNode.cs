using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes
{
  /// <summary>
  /// A file or folder that the user put in the tree; saved with the tree. Two are one node when they are of one
  /// kind, with one path under one parent.
  /// </summary>
  public abstract class PersistentFileSystemNode : UnloadablePersistentExplorerNode, IFileSystemPathNode
  {
    private readonly FileSystemPath myPath;

    protected PersistentFileSystemNode(Lifetime lifetime, FileSystemPath path, IAssemblyExplorerModel model, IPersistentNode parent, bool loaded)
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
      var other = obj as PersistentFileSystemNode;
      return other != null && other.GetType() == GetType() && myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myPath.GetHashCode();
    }
  }
}
