using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A subfolder of a folder of the tree; it is not saved, the top folder is.
  /// </summary>
  public sealed class FolderNode : ExplorerNode, IFileSystemFolderNode
  {
    private readonly FileSystemPath myPath;

    public FolderNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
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
      var other = obj as FolderNode;
      return other != null && myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myPath.GetHashCode();
    }
  }
}
