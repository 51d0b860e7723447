/*
 * Lists, under an assembly file node, each namespace of that module that directly contains at
 * least one type, as a flat list of declared element nodes. The namespaces are collected by a
 * depth-first walk that starts at the global namespace of the module's declarations cache, so
 * parents come before their nested namespaces.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  [DotPeekApplicableProvider]
  public class NamespacesProvider : ExplorerNodesProviderBase
  {
    private readonly CacheManager myCacheManager;

    public NamespacesProvider(CacheManager cacheManager)
    {
      myCacheManager = cacheManager;
    }
    
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is IAssemblyFileNode;
    }

    public override bool HasChildren(IExplorerNode explorerNode)
    {
      // Claims children without checking, so a module with no types still shows an expander and
      // then yields an empty list.
      return true;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var moduleNode = explorerNode as IAssemblyFileNode;
      if (moduleNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var psiModule = GetPsiModule(moduleNode);
      if (psiModule == null)
        return EmptyList<IExplorerNode>.InstanceList;
            
      var declarationsCache = myCacheManager.GetDeclarationsCache(psiModule, false, true);

      var allNamespaces = new List<INamespace>();
      // Example: if namespace A holds no types and A.B holds two, only A.B is listed. The global
      // namespace is listed too if it holds types directly.
      CollectNonEmptyNamespaces(declarationsCache, declarationsCache.GlobalNamespace, allNamespaces);

      var nodes = allNamespaces.ToEnvoys().Select(envoy => (IExplorerNode) new DeclaredElementNode(envoy, explorerNode.Model, explorerNode));
      return nodes.ToList();
    }

    // we will show namespaces only if there is at least one type inside
    private static void CollectNonEmptyNamespaces(IDeclarationsCache cache, INamespace ns, List<INamespace> allNamespaces)
    {
      if (ns.GetNestedTypeElements(cache).Any())
        allNamespaces.Add(ns);

      // The recursion also descends into namespaces that hold no types, so deeper non-empty ones
      // are still found.
      foreach (var nestedNamespace in ns.GetNestedNamespaces(cache))
      {
        CollectNonEmptyNamespaces(cache, nestedNamespace, allNamespaces);
      }
    }
  }
}
