/*
 * Finds assembly explorer tree nodes for a target that is a file system path. ProvideScope gathers
 * the assembly file nodes found under roots that are file system path nodes. LocateNodes then
 * starts from the path nodes in that scope and looks for nodes whose path equals the target. Both
 * searches go through AssemblyExplorerUtil.SearchRecursive, so they see only the already-cached
 * parts of the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Locators
{
  [DotPeekApplicableProvider]
  public class FileSystemPathNodeLocator : IAssemblyExplorerLocator
  {
    public bool IsApplicable(object target)
    {
      return target is FileSystemPath;
    }

    public ICollection<TreeModelNode> ProvideScope(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel)
    {
      // The target is not used here, so the scope is the same for every path.
      return CollectAllAssemblies(assemblyExplorerTreeModel);
    }

    public static ICollection<TreeModelNode> CollectAllAssemblies(AssemblyExplorerTreeModel assemblyExplorerTreeModel)
    {
      // A search starts only from roots that are file system path nodes.
      var treeModelNodes = assemblyExplorerTreeModel.Roots.Where(node => node.ToExplorerNode() is IFileSystemPathNode);
      var result = new List<TreeModelNode>();
      foreach (var treeModelNode in treeModelNodes)
      {
        AssemblyExplorerUtil.SearchRecursive(treeModelNode, result, assemblyExplorerTreeModel, Filter);
      }
      return result;
    }

    private static bool Filter(IExplorerNode explorerNode)
    {
      return explorerNode is IAssemblyFileNode;
    }

    public ICollection<TreeModelNode> LocateNodes(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel, ICollection<TreeModelNode> scope)
    {
      // IsApplicable is the check that keeps this cast valid; any other target type would throw
      // here.
      var fileSystemPathToFind = (FileSystemPath)target;
      var treeModelNodes = scope.Where(node => node.ToExplorerNode() is IFileSystemPathNode);

      List<TreeModelNode> lookup = new List<TreeModelNode>();
      foreach (var treeModelNode in treeModelNodes)
      {
        List<TreeModelNode> result = new List<TreeModelNode>();

        // Each scope node is searched into its own list, and any matches are then appended to the
        // combined lookup.
        AssemblyExplorerUtil.SearchRecursive(treeModelNode, result, assemblyExplorerTreeModel,
                                         explorerNode => Filter(explorerNode, fileSystemPathToFind));
        if (result.Any())
          lookup.AddRange(result);
      }
      return lookup;
    }

    private static bool Filter(IExplorerNode explorerNode, FileSystemPath fileSystemPathToFind)
    {
      var fs = explorerNode as IFileSystemPathNode;
      // A node matches when it is either a path node or an assembly file node and its path equals
      // the target.
      if (fs != null && fs.Path.Equals(fileSystemPathToFind))
        return true;
      var an = explorerNode as IAssemblyFileNode;
      if (an != null && an.Path.Equals(fileSystemPathToFind))
        return true;

      return false;
    }
  }
}
