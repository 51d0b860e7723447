/*
 * Provides a base for menu actions that toggle a boolean setting. Update shows the setting as the
 * menu item's checked state, and Execute flips the setting and hands the new value to the subclass
 * to store. Both find the solution in the data context and bind the settings store to it. Without
 * a solution, Update returns false and Execute does nothing.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.DotPeek.Actions
{
  public abstract class CheckedActionHandler : ICheckableAction
  {
    public bool Update(IDataContext context, CheckedActionPresentation presentation)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      var store = solution.GetComponent<ISettingsStore>().BindToContextTransient(
        ContextRange.Smart(solution.ToDataContext()));
      presentation.Checked = GetSettingsValue(store);
      return true;
    }

    public void Execute(IDataContext context)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var store = solution.GetComponent<ISettingsStore>().BindToContextTransient(
        ContextRange.Smart(solution.ToDataContext()));
      // The value is read again from a fresh binding, so the toggle inverts the stored value
      // rather than the last shown check state.
      var oldValue = GetSettingsValue(store);
      var newValue = !oldValue;
      SetSettingsValue(solution, store, newValue);
    }

    protected abstract bool GetSettingsValue(IContextBoundSettingsStore settings);
    protected abstract void SetSettingsValue(ISolution solution, IContextBoundSettingsStore settings, bool newValue);
  }
}
