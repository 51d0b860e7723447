using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A zip archive found below a saved node of the tree; it is not saved itself.
  /// </summary>
  public sealed class ZipFileNode : ExplorerNode, IZipFileNode
  {
    private readonly FileSystemPath myPath;

    public ZipFileNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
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
      var other = obj as ZipFileNode;
      return other != null && myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myPath.GetHashCode();
    }
  }
}
