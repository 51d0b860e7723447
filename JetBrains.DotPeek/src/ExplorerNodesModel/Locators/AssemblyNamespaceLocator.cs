/*
 * Locates the tree nodes for an AssemblyNamespace target in two steps: it reuses
 * AssemblyLocator.LocateNodesByAssembly to find the assembly's root nodes, then picks their direct
 * children whose declared element matches the namespace.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Locators
{
  [DotPeekApplicableProvider]
  public class AssemblyNamespaceLocator : IAssemblyExplorerLocator
  {
    public bool IsApplicable(object target)
    {
      return target is AssemblyNamespace;
    }

    public ICollection<TreeModelNode> ProvideScope(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel)
    {
      return assemblyExplorerTreeModel.Roots;
    }

    public ICollection<TreeModelNode> LocateNodes(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel, ICollection<TreeModelNode> scope)
    {
      var assemblyNamespace = target as AssemblyNamespace;
      if (assemblyNamespace == null)
        return EmptyList<TreeModelNode>.InstanceList;

      var assemblyNodes = AssemblyLocator.LocateNodesByAssembly(assemblyNamespace.Assembly, scope);
      if (assemblyNodes == null)
        return null;

      // Each child's envoy is resolved to its current valid declared element and compared with the
      // namespace by DeclaredElementEqualityComparer; children that are not declared element nodes
      // are skipped, and the result is empty if no child matches.
      var namespaceNodes = assemblyNodes.SelectMany(aNode => aNode.Children.Where(node =>
        {
          var explorerNode = node.ToExplorerNode() as DeclaredElementNode;
          if (explorerNode == null)
            return false;
          return DeclaredElementEqualityComparer.ElementComparer.Equals(explorerNode.Envoy.GetValidDeclaredElement(), assemblyNamespace.Ns);
        })).ToList();

      return namespaceNodes;
    }
  }
}
