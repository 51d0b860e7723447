namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A node that stands for a zip archive (.zip, .jar, .nupkg, .vsix) on disk.
  /// </summary>
  public interface IZipFileNode : IFileSystemPathNode
  {
  }
}
