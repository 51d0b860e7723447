using System.Collections.Generic;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.TreeModels;

namespace JetBrains.DotPeek.ExplorerNodesModel.Locators
{
  /// <summary>
  /// Finds the tree nodes of a target (an assembly, a path, a namespace, a type member) within the scope it provides.
  /// </summary>
  public interface IAssemblyExplorerLocator
  {
    bool IsApplicable(object target);

    ICollection<TreeModelNode> ProvideScope(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel);

    ICollection<TreeModelNode> LocateNodes(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel, ICollection<TreeModelNode> scope);
  }
}
