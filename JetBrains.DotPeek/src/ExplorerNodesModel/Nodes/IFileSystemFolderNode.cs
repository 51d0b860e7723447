namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A node that stands for a folder on disk; its children are its subfolders and assembly files.
  /// </summary>
  public interface IFileSystemFolderNode : IFileSystemPathNode
  {
  }
}
