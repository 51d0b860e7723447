/*
 * Drives one menu action that toggles the solution's symbol server. Update reads
 * SymbolServerManager.IsServerRunning to pick the caption and icon, and Execute asks the same
 * manager to flip the state, so the next Update shows the opposite label.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.DotPeek.Actions
{
  [ActionHandler]
  public class StartStopSymbolServerActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      // Returning false without a solution leaves the presentation untouched and reports the
      // action as unavailable.
      if (solution == null) return false;

      var symbolServerManager = solution.GetComponent<SymbolServerManager>();
      var running = symbolServerManager.IsServerRunning;

      presentation.Text = running ? "Stop Symbol Server" : "Start Symbol Server";
      presentation.SetImage(running ? DotPeekThemedIcons.SymbolServerStop.Id : DotPeekThemedIcons.SymbolServerStart.Id);

      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null) return;

      var symbolServerManager = solution.GetComponent<SymbolServerManager>();
      symbolServerManager.SwitchServerRunningState();
    }
  }
}
