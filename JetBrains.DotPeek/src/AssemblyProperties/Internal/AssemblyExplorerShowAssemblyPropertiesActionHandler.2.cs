/*
 * Adds a command to the assembly explorer's context menu that opens the properties view for each
 * selected assembly file. Update and Execute run the same checks. The data context must carry tree
 * nodes and an AssemblyPropertiesManager component, and at least one node must resolve to an
 * assembly file. Execute then collects the locations of those nodes and opens each one under a
 * single read lock.
 */
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.TreeBrowser;
using JetBrains.Metadata.Reader.API;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;
using JetBrains.ReSharper.Feature.Services.Tree.Async;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Internal
{
  [Action("PE headers/properties…")]
  public class AssemblyExplorerShowAssemblyPropertiesActionHandler : IExecutableAction,
    IInsertFirst<AssemblyExplorerContextMenuInfoActionGroup>
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      if (IsAvailable(context))
        return true;
      // When unavailable, the item is hidden rather than left visible in a disabled state.
      presentation.Visible = false;
      return false;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return;
      var assemblyPropertiesManager = context.TryGetComponent<AssemblyPropertiesManager>();
      if (assemblyPropertiesManager == null)
        return;
      // Nodes whose meaningful value is not an IAssemblyFileNode are dropped. Each remaining node
      // is cast to IAssemblyLocationNode, and that cast throws if a file node does not implement
      // it. The array is built before the read lock is taken.
      var locations = nodes.SelectNotNull(node => node.GetMeaningfulDataValue() as IAssemblyFileNode)
        .Select(node => ((IAssemblyLocationNode)node).Location).ToArray();
      using (ReadLockCookie.Create())
      {
        // Each selected assembly gets its own OpenAssemblyProperties call, all under the same
        // lock.
        foreach (var assemblyLocation in locations)
          assemblyPropertiesManager.OpenAssemblyProperties(assemblyLocation);
      }
    }

    private bool IsAvailable(IDataContext context)
    {
      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return false;
      var assemblyPropertiesManager = context.TryGetComponent<AssemblyPropertiesManager>();
      if (assemblyPropertiesManager == null)
        return false;
      return nodes.SelectNotNull(node => node.GetMeaningfulDataValue() as IAssemblyFileNode).Any();
    }
  }
}
