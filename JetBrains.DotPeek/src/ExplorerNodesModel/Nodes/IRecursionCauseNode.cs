namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A node whose children repeat the tree above it (the base types or the inheritors of its parent's type), so it
  /// carries no element of its own.
  /// </summary>
  public interface IRecursionCauseNode : IExplorerNode
  {
  }
}
