/*
 * Menu action that sets the symbol server FirstStart setting back to true for the current
 * solution, so code that reads that flag sees it set again.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.DotPeek.SymbolServer
{
  [Action(typeof (Strings), "ResetSymbolServerFirstStartSettingActionText")]
  public class ResetSymbolServerFirstStartSettingAction : IExecutableAction
  {
    /// <summary>
    /// Enabled only when the data context carries a solution; the presentation is left unchanged.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      return solution != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null) return;

      // The write goes through a transient binding made for this one call, over the context range
      // ContextRange.Smart picks for the solution.
      solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext())).SetValue((SymbolServerSettings settings) => settings.FirstStart, true);
    }
  }
}
