/*
 * Adds the file-system paths behind the selected assembly explorer tree nodes to the explorer.
 * Update and Execute both read the selected nodes and turn them into paths with GetPaths. The
 * action is enabled only when at least one path results, and Execute passes all of them to the
 * manager's AddItemsByPath in one call.
 */
using System.Linq;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  [ActionHandler]
  public partial class AssemblyExplorerAddToRootAction : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null) return false;

      return GetPaths(nodes).Any();
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null) return;

      // The action runs only for an assembly explorer tree; any other descriptor ends it here.
      var descriptor = context.GetData(TreeModelBrowser.TREE_MODEL_DESCRIPTOR) as AssemblyExplorerDescriptor;
      if (descriptor == null) return;

      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null) return;

      var paths = GetPaths(nodes);
      // GetPaths is evaluated again here, so the paths reflect the selection at execution time
      // rather than at the last Update.
      solution.GetComponent<IAssemblyExplorerManager>().AddItemsByPath(paths.ToArray());
    }
  }
}
