/*
 * Writes true into the symbol server's FirstStart setting in the store bound to the current
 * solution's context. The action is available only while the context has a solution, and Execute
 * checks for one again before writing.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.SymbolServer;

namespace JetBrains.DotPeek.Actions
{
  [Action("Reset SymbolServer FirstStart Setting")]
  public class ResetSymbolServerFirstStartSettingActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      return solution != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var settingsStore = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));

      settingsStore.SetValue((SymbolServerSettings x) => x.FirstStart, true);
    }
  }
}
