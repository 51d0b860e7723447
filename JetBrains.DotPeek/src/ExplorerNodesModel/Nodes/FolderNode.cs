using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A subfolder of a folder of the tree; it is not saved, the top folder is.
  /// </summary>
  public sealed class FolderNode : FileSystemNode, IFileSystemFolderNode
  {
    public FolderNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
      : base(path, model, parent)
    {
    }
  }
}
