/*
 * Starts or stops the symbol server through the solution's SymbolServerManager. Update reads
 * whether the server is running and shows a stop icon and text while it runs and a start icon and
 * text otherwise; Execute calls the manager's switch. Without a solution, the action is disabled
 * and does nothing.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.DotPeek.Actions
{
  [Action("S&ymbol Server", Icon = typeof(DotPeekThemedIcons.ServerStart))]
  public class SwitchSymbolServerActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      var isServerRunning = solution.GetComponent<SymbolServerManager>().IsServerRunning;
      presentation.Image = isServerRunning ? DotPeekThemedIcons.ServerStop.Id : DotPeekThemedIcons.ServerStart.Id;
      presentation.Description = isServerRunning ? "Stop Symbol Server" : "Start Symbol Server";

      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;
      
      // The manager decides the new state itself; this handler keeps no record of whether the
      // server is running.
      solution.GetComponent<SymbolServerManager>().SwitchServerRunningState();
    }
  }
}
