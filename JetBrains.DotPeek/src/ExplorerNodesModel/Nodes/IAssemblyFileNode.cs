namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A node that stands for an assembly file on disk; its children are read from the assembly.
  /// </summary>
  public interface IAssemblyFileNode : IFileSystemPathNode
  {
  }
}
