/*
 * An action that tells the process explorer found in the data context to refresh its contents.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using static JetBrains.Application.UI.Icons.CommonThemedIcons.CommonThemedIcons;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  [Action("Refresh", Icon = typeof (Refresh), Id = 8111)]
  public class ProcessExplorerRefreshActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Always enabled; Execute does nothing when the context has no ProcessExplorer component.
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var processExplorer = context.TryGetComponent<global::JetBrains.DotPeek.ProcessExplorer.ProcessExplorer>();
      if (processExplorer == null)
        return;
      processExplorer.Refresh();
    }
  }
}
