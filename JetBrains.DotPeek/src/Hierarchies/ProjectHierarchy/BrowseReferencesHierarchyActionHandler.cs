/*
 * Action handler that decides when the references hierarchy may be opened from a tree-browser
 * selection, and which module it shows. ExtraContextCheck allows an empty selection, or a single
 * node that is an existing, unbroken assembly file, an assembly reference or a project-file node.
 * TryGetModule first asks the base class and then falls back to the module that a sole assembly
 * reference resolves to.
 */
using System.Linq;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.Model2.References;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes;
using JetBrains.ReSharper.Features.Browsing.ProjectHierarchy;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hierarchies.ProjectHierarchy
{
  [ActionHandler]
  public class BrowseReferencesHierarchyActionHandler : BrowseProjectHierarchyAction
  {
    protected override bool ExtraContextCheck(IDataContext context)
    {
      var treeModelNodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (treeModelNodes != null && treeModelNodes.Any())
      {
        if (treeModelNodes.Count > 1)
        {
          return false;
        }

        return CheckAssemblyFileNode(treeModelNodes[0].DataValue, context)
               || treeModelNodes[0].DataValue is AssemblyReferenceNode
               || treeModelNodes[0].DataValue is IProjFileNode;
      }

      // With no tree nodes in the context, this extra check does not block the action.
      return true;
    }

    /// <summary>
    /// Accepts only an assembly file node whose file exists and is not reported broken by the
    /// solution's AssemblyInfoCache. A missing node type, solution or cache rejects it.
    /// </summary>
    bool CheckAssemblyFileNode(object dataValue, IDataContext context)
    {
      var assemblyFileNode = dataValue as IAssemblyFileNode;
      if (assemblyFileNode == null)
      {
        return false;
      }

      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null)
      {
        return false;
      }

      var assemblyInfoCache = solution.TryGetComponent<AssemblyInfoCache>();
      if (assemblyInfoCache == null)
      {
        return false;
      }

      var filePath = assemblyFileNode.Path;
      return filePath.ExistsFile && !filePath.AssemblyIsBroken(assemblyInfoCache);
    }

    protected override IModule TryGetModule(IDataContext context)
    {
      var module = base.TryGetModule(context);

      if (module == null)
      {
        var assemblyReferences = context.GetData(DataConstants.AssemblyToAssemblyReferences);
        // The fallback resolves only a single, still valid reference. Zero references or several
        // leave module null.
        if (assemblyReferences != null
          && assemblyReferences.Length == 1
          && assemblyReferences[0].IsValid())
        {
          module = assemblyReferences[0].GetModuleToAssemblyResolveResult();
        }
      }

      return module;
    }
  }
}
