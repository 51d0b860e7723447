/*
 * Action that sets the symbol server FirstStart setting back to true in the settings context of
 * the current solution. Update enables it only when the data context holds a solution. Execute
 * checks for the solution again and returns without writing when there is none.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.SymbolServer;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Actions
{
  [Action("Reset SymbolServer FirstStart Setting")]
  public class ResetSymbolServerFirstStartSettingActionHandler : IExecutableAction
  {
    public bool Update([NotNull] IDataContext context, [NotNull] ActionPresentation presentation, [NotNull] DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      return solution != null;
    }

    public void Execute([NotNull] IDataContext context, [NotNull] DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      // BindToContextTransient gives a store bound only for this use, with a smart context range
      // derived from the solution's own data context.
      var settingsStore = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      // Only the FirstStart flag of SymbolServerSettings is written here.
      settingsStore.SetValue((SymbolServerSettings settings) => settings.FirstStart, true);
    }
  }
}
