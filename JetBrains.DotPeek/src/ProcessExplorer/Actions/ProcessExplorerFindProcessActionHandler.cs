/*
 * An action that finds a process by one of its windows and selects it in the process explorer
 * tree. Update enables it only when the context provides both a ProcessFinder and a
 * ProcessExplorer. Execute looks both up again and returns if either is missing. It then hands
 * FindProcess two callbacks.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using static JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Find Process by Window", Icon = typeof (FindWindow), Id = 2984)]
  public class ProcessExplorerFindProcessActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.TryGetComponent<ProcessFinder>() != null && context.TryGetComponent<global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer>() != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var processExplorer = context.TryGetComponent<global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer>();
      var processFinder = context.TryGetComponent<ProcessFinder>();
      if (processExplorer == null || processFinder == null)
        return;

      // Both callbacks select the tree node for info.ProcessId; the first also returns null.
      processFinder.FindProcess(
        info =>
          {
            processExplorer.SelectProcessInTheTree(info.ProcessId);
            return null;
          },
        info =>
        processExplorer.SelectProcessInTheTree(info.ProcessId));
    }
  }
}
