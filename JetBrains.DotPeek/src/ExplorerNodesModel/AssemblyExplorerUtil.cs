/*
 * Extension helpers for the assembly explorer tree. They map tree nodes to explorer nodes and PSI
 * modules, search the tree depth-first, and wrap model elements in envoys. SearchRecursive stops
 * at any node the tree model reports as having no cached children. The search therefore covers
 * only the part of the tree that is already built.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using System.Linq;
using JetBrains.ReSharper.Psi;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
  public static class AssemblyExplorerUtil
  {
    /// <summary>
    /// True when the file holds no assembly that can be read.
    /// </summary>
    public static bool AssemblyIsBroken([NotNull] this FileSystemPath path, [NotNull] AssemblyInfoCache assemblyInfoCache)
    {
      // The lookup uses the file's directory and name, and a null result from the cache counts as
      // broken.
      return assemblyInfoCache.GetAssemblyInfo(path.Directory, path.Name) == null;
    }

    [CanBeNull]
    public static IPsiModule ToPsiModule(this IExplorerNode node, PsiModuleManager psiModuleManager)
    {
      // Only assembly file nodes map to a module. Any other kind of node, or an assembly the
      // manager does not find at that path, yields null.
      var assemblyNode = node as IAssemblyFileNode;
      if (assemblyNode != null)
      {
        var assembly = psiModuleManager.FindAssemblyByLocation(assemblyNode.Path);
        if (assembly != null)
        {
          return assembly.PsiModule;
        }
      }

      return null;
    }

    [CanBeNull]
    internal static IExplorerNode ToExplorerNode(this TreeModelNode treeModelNode)
    {
      // Yields null when the tree node's data value is absent or is not an explorer node.
      var explorerNode = treeModelNode.DataValue as IExplorerNode;
      return explorerNode;
    }

    /// <summary>
    /// The walk is pre-order, so a matching node is added before its descendants and parents come
    /// before their children in result. A node whose data is not an explorer node ends the walk on
    /// that branch.
    /// </summary>
    public static void SearchRecursive(TreeModelNode node, List<TreeModelNode> result,
        AssemblyExplorerTreeModel assemblyExplorerTreeModel, Func<IExplorerNode, bool> filter)
    {
      var explorerNode = node.ToExplorerNode();
      if (explorerNode != null)
      {
        if (filter(explorerNode))
          result.Add(node);

        // The walk does not go below a node the model reports as having no cached children.
        if (!assemblyExplorerTreeModel.HasAnyCachedChildren(node))
          return;

        foreach (var child in node.Children)
        {
          if (child.DataValue is IExplorerNode)
          {
            SearchRecursive(child, result, assemblyExplorerTreeModel, filter);
          }
        }
      }
    }

    public static IEnumerable<ProjectModelElementEnvoy> ProjectElementsToEnvoy(this IEnumerable<IProjectModelElement> elements)
    {
      // ToList builds the envoys now, once, rather than on every enumeration.
      return elements.Select(x => new ProjectModelElementEnvoy(x)).ToList();
    }

    public static IEnumerable<IDeclaredElementEnvoy> ToEnvoys<T>(this IEnumerable<T> typeElements)
        where T : class, IDeclaredElement
    {
      // Also built eagerly with ToList; each element is wrapped in a DeclaredElementEnvoy of the
      // element type T.
      return typeElements.Select(x => new DeclaredElementEnvoy<T>(x)).ToList();
    }

  }
}
