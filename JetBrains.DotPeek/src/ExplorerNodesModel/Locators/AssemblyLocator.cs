/*
 * Finds the assembly explorer root nodes that show a given assembly, accepting either the assembly
 * itself or a file path that the assembly collection resolves to an assembly file.
 * LocateNodesByAssembly is public and static so other locators can reuse the same root lookup.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Locators
{
  [DotPeekApplicableProvider]
  public class AssemblyLocator : IAssemblyExplorerLocator
  {
    private readonly AssemblyCollection myAssemblyCollection;

    public AssemblyLocator(AssemblyCollection assemblyCollection)
    {
      myAssemblyCollection = assemblyCollection;
    }

    public bool IsApplicable(object target)
    {
      return target is IAssembly || target is FileSystemPath;
    }

    /// <summary>
    /// The search scope is the tree's root nodes, whatever the target.
    /// </summary>
    public ICollection<TreeModelNode> ProvideScope(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel)
    {
      return assemblyExplorerTreeModel.Roots;
    }

    public ICollection<TreeModelNode> LocateNodes(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel, ICollection<TreeModelNode> scope)
    {
      var assembly = target as IAssembly;
      if (assembly != null)
        return LocateNodesByAssembly(assembly, scope);

      var path = target as FileSystemPath;
      if (path != null)
      {
        // A path not known to the collection falls through to the empty result.
        var assemblyFile = myAssemblyCollection.GetFileByLocation(path);
        if (assemblyFile != null)
          return LocateNodesByAssembly(assemblyFile.Assembly, scope);
      }

      return EmptyList<TreeModelNode>.InstanceList;
    }

    public static ICollection<TreeModelNode> LocateNodesByAssembly(IAssembly assembly, ICollection<TreeModelNode> scope)
    {
      // Only the nodes in scope are tested, not their descendants; a node matches when its data
      // value is an assembly file node whose file's Assembly equals the target, and nodes without
      // such data or without a file are skipped.
      var assemblyNodes = scope.Where(node =>
        {
          var assemblyFileNode = node.DataValue as IAssemblyFileNode;
          if (assemblyFileNode == null)
            return false;
          var assemblyFile = assemblyFileNode.GetAssemblyFile();
          if (assemblyFile == null)
            return false;
          return assemblyFile.Assembly == assembly;
        }).ToList();

      return assemblyNodes;
    }
  }
}
