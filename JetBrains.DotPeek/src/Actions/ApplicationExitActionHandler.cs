/*
 * Ends the application by asking the shell's shutdown-request component to shut down with a
 * success status. Update always returns true, so the item is enabled in every context.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Actions
{
  [Action("E&xit")]
  public class ApplicationExitActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) { return true; }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // The component comes from the shell, not from a solution, so exit works even when the data
      // context holds no solution.
      ApplicationShutdownRequests shutdownRequests = Shell.Instance.GetComponent<ApplicationShutdownRequests>();
      shutdownRequests.ShutdownRequested(ApplicationShutdownRequests.ShutdownErrorStatus.Success);
    }
  }
}
