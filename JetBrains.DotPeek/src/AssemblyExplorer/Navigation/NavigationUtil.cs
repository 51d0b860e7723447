/*
 * Finds the assembly explorer node for a target and selects it, opening the explorer and adding
 * the target's assembly when needed. LocateAndNavigateToNode first searches the current tree. On a
 * miss it resolves an assembly through GetAssembly, adds that assembly's first file, makes the
 * descriptor load and update the tree immediately, and searches once more. It returns true only
 * when a node was found and navigated to.
 */
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.Annotations;
using JetBrains.TreeModels;
using JetBrains.Util;
using System.Linq;

namespace JetBrains.DotPeek.AssemblyExplorer.Navigation
{
  public static class NavigationUtil
  {
    //////////////////////////////////////////////////////////////////////////////////////////////
    // LocateAndNavigateToNode(target, ISolution) can NOT be invoked
    // outside of UI thread because the target will be loaded to AssemblyExplorerModel.
    //////////////////////////////////////////////////////////////////////////////////////////////
    public static bool LocateAndNavigateToNode(object target, ISolution solution)
    {
      var manager = solution.GetComponent<AssemblyExplorerManager>();
      var assemblyExplorerView = manager.Opened;
      if (assemblyExplorerView == null)
      {
        // Open may still leave no view, in which case navigation fails with false.
        manager.Open();
        assemblyExplorerView = manager.Opened;
        if (assemblyExplorerView == null) return false;
      }

      var descriptor = assemblyExplorerView.Descriptor;
      var explorerNodesModelManager = ExplorerModelManager.GetInstance(solution);
      var locatedNodes = explorerNodesModelManager.LocateNodes(target, descriptor.AssemblyExplorerTreeModel);

      // Not located; try to add assembly
      if (locatedNodes.IsEmpty())
      {
        // For IAssembly, IAssemblyPsiModule, IClrDeclaredElement
        var assembly = GetAssembly(target);
        if (assembly != null)
        {
          // Add assembly file to explorer
          var assemblyFile = assembly.GetFiles().FirstOrDefault();
          // Only the first file of the assembly is added; an assembly with no files falls through
          // to false.
          if (assemblyFile != null)
          {
            manager.AddItemsByPath(assemblyFile.Location);

            // Ensure tree now updated
            descriptor.ImmediateLoad();
            descriptor.ImmediateTreeUpdate();

            // Locate node again
            var locatedNodesFromSecondAttempt =
              explorerNodesModelManager.LocateNodes(target, descriptor.AssemblyExplorerTreeModel);

            // When several nodes represent the target, navigation goes to the first one.
            if (locatedNodesFromSecondAttempt.Any())
              assemblyExplorerView.NavigateToTreeModelNode(locatedNodesFromSecondAttempt.FirstOrDefault());
            return locatedNodesFromSecondAttempt.Any();
          }
        }
      }
      else
      {
        assemblyExplorerView.NavigateToTreeModelNode(locatedNodes.FirstOrDefault());
        return true;
      }

      // Reached when nothing was located and no assembly with a file could be derived from the
      // target.
      return false;
    }

    /// <summary>
    /// Returns null for any target not matched by the three checks below.
    /// </summary>
    [CanBeNull]
    private static IAssembly GetAssembly(object target)
    {
      var assembly = target as IAssembly;
      if (assembly != null) return assembly;

      var psiModule = target as IAssemblyPsiModule;
      // A PSI module yields its assembly through ToAssembly.
      if (psiModule != null) return psiModule.Assembly.ToAssembly();

      var element = target as IClrDeclaredElement;
      // A declared element recurses on its module: if that module is an IAssemblyPsiModule the
      // middle branch resolves it, otherwise the result is null.
      if (element != null) return GetAssembly(element.Module);

      return null;
    }
  }
}
