using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A zip archive found below a saved node of the tree; it is not saved itself.
  /// </summary>
  public sealed class ZipFileNode : FileSystemNode, IZipFileNode
  {
    public ZipFileNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
      : base(path, model, parent)
    {
    }
  }
}
