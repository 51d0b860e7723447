/*
 * Adds a "PE headers/properties…" entry at the end of the assembly explorer's context menu. Update
 * hides the entry unless the selection holds at least one assembly file node and the properties
 * manager is available. Execute repeats those lookups and asks the manager to open properties for
 * the path of each selected assembly file.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.IDE.TreeBrowser;
using JetBrains.TreeModels;
using JetBrains.DocumentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Internal
{
  [Action("PE headers/properties…")]
  public class AssemblyExplorerShowAssemblyPropertiesActionHandler : IExecutableAction, IInsertLast<AssemblyExplorerContextMenuInfoActionGroup>
  {
    /// <summary>
    /// Setting Visible to false and returning false hides the entry rather than just disabling it.
    /// nextUpdate is never called.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      if (IsAvailable(context))
        return true;

      presentation.Visible = false;
      return false;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // Execute repeats the checks from IsAvailable; a missing node list or manager makes it
      // return without doing anything.
      var nodes = context.GetData<IList<TreeModelNode>>(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return;

      var assemblyPropertiesManager = context.TryGetComponent<AssemblyPropertiesManager>();
      if (assemblyPropertiesManager == null)
        return;

      // Non-assembly nodes and nodes without a path are dropped. ToArray builds the list of files
      // before the read lock is taken.
      var explorerNodes = nodes
        .SelectNotNull(node => node.DataValue as IAssemblyFileNode);
      var files = explorerNodes
        .SelectNotNull(node => node.Path)
        .ToArray();

      // Runs under a read lock with one OpenAssemblyProperties call per file, so selecting three
      // assemblies makes three calls.
      using (ReadLockCookie.Create())
      {
        foreach (var file in files)
          assemblyPropertiesManager.OpenAssemblyProperties(file);
      }
    }

    private bool IsAvailable(IDataContext context)
    {
      var nodes = context.GetData<IList<TreeModelNode>>(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return false;

      var assemblyPropertiesManager = context.TryGetComponent<AssemblyPropertiesManager>();
      if (assemblyPropertiesManager == null)
        return false;

      // Path is not checked here, so the entry can show for nodes whose paths Execute later drops.
      var explorerNodes = nodes
        .SelectNotNull(node => node.DataValue as IAssemblyFileNode);

      return explorerNodes.Any();
    }
  }
}
