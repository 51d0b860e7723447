/*
 * Shared logic for two menu actions that load or unload the selected explorer nodes, differing
 * only in the flag passed to the base constructor. Update enables the action when any node from
 * GetUnloadableNodes is not yet in the target state. Execute assigns Loaded on every such node,
 * and the setter ignores nodes already in that state.
 */
using System.Linq;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.TreeModels;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  public abstract partial class AssemblyExplorerLoadUnloadNodeActionBase : IActionHandler
  {
    /// <summary>
    /// True for the load action, false for unload; it is both the state Execute assigns and the
    /// test Update applies.
    /// </summary>
    private readonly bool myDoLoad;

    protected AssemblyExplorerLoadUnloadNodeActionBase(bool doLoad)
    {
      myDoLoad = doLoad;
    }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var unloadableNodes = GetUnloadableNodes(context);
      // Example: with one loaded and one unloaded node selected, both Load and Unload are enabled.
      return unloadableNodes.Any(node => node.Loaded != myDoLoad);
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var unloadableNodes = GetUnloadableNodes(context);
      foreach (var node in unloadableNodes)
        node.Loaded = myDoLoad;
    }
  }

  [ActionHandler]
  public class AssemblyExplorerLoadNodeAction : AssemblyExplorerLoadUnloadNodeActionBase
  {
    public AssemblyExplorerLoadNodeAction() : base(true)
    {
    }
  }

  [ActionHandler]
  public class AssemblyExplorerUnloadNodeAction : AssemblyExplorerLoadUnloadNodeActionBase
  {
    public AssemblyExplorerUnloadNodeAction() : base(false)
    {
    }
  }
}
