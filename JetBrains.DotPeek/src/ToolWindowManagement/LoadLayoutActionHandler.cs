/*
 * Menu action that is always enabled and, when run, asks the solution's ILayoutManager to load its
 * layout.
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
  public class LoadLayoutActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Returning true keeps the action available whatever the context.
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      // With no open solution or no layout manager component, the action does nothing.
      if (solution == null)
        return;

      var layoutManager = solution.TryGetComponent<ILayoutManager>();
      if (layoutManager == null)
        return;

      layoutManager.LoadLayout();
    }
  }
}
