/*
 * Menu action that saves the panel layout to the layout manager's default location. The manager is
 * found through the open solution.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.UI.Standalone.Docking;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  [ActionHandler]
  public class SaveLayoutActionHandler : IActionHandler
  {
    /// <summary>
    /// The action is always shown as enabled, even with no solution open; Execute then simply
    /// returns.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    /// <summary>
    /// Saves to the layout manager's default location; quietly does nothing without a solution or
    /// layout manager.
    /// </summary>
    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null)
        return;

      var layoutManager = solution.TryGetComponent<ILayoutManager>();
      if (layoutManager == null)
        return;

      // OnClosing in DotPeekToolWindowManager makes the same call, so this writes what a normal
      // shutdown writes.
      layoutManager.SaveLayout();
    }
  }
}
