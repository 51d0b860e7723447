using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  /// <summary>
  /// The solution's Assembly Explorer: its window, the tree it shows and the items added to it.
  /// </summary>
  public interface IAssemblyExplorerManager
  {
    /// <summary>
    /// Shows the tool window; Opened is set once its explorer exists.
    /// </summary>
    void Open();

    [CanBeNull]
    AssemblyExplorer Opened { get; }

    /// <summary>
    /// Adds the files and folders to the root of the tree.
    /// </summary>
    void AddItemsByPath([NotNull] IEnumerable<FileSystemPath> paths);

    void AddItemsByPath([NotNull] FileSystemPath path);

    void ResetVisibleAssemblies();

    void NavigateToAssemblyExplorer([NotNull] IExplorerNode explorerNode);
  }
}
