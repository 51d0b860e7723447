using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A file, folder or archive found below a saved node of the tree; it is not saved itself. Two are one node when
  /// they are of one kind, with one path under one parent.
  /// </summary>
  public abstract class FileSystemNode : ExplorerNode, IFileSystemPathNode
  {
    private readonly FileSystemPath myPath;

    protected FileSystemNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
      : base(model, parent)
    {
      myPath = path;
    }

    public FileSystemPath Path
    {
      get { return myPath; }
    }

    public override bool Equals(object obj)
    {
      var other = obj as FileSystemNode;
      return other != null && other.GetType() == GetType() && myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myPath.GetHashCode();
    }
  }
}
