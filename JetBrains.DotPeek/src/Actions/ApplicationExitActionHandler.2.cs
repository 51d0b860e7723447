/*
 * Menu action labelled "E&xit" that asks the application to shut down. Update always reports the
 * action as available, and Execute fetches the ApplicationShutdownRequests component and raises a
 * shutdown request on it.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Actions
{
  [Action("E&xit")]
  public class ApplicationExitActionHandler : IExecutableAction
  {
    public bool Update([NotNull] IDataContext context, [NotNull] ActionPresentation presentation, [NotNull] DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute([NotNull] IDataContext context, [NotNull] DelegateExecute nextExecute)
    {
      // The component comes from the global shell instance, so the passed data context is not
      // consulted.
      var shutdownRequests = JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<ApplicationShutdownRequests>();
      shutdownRequests.ShutdownRequested();
    }
  }
}
