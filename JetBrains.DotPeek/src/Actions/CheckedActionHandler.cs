/*
 * Base for toggle actions backed by a boolean setting. Subclasses say how to read and write the
 * value, and this class shows it as the checked state and flips it when the action runs.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.DotPeek.Actions
{
  public abstract class CheckedActionHandler : ICheckableAction
  {
    /// <summary>
    /// Called by both Update and Execute, each time with a store freshly bound to the solution's
    /// context.
    /// </summary>
    protected abstract bool GetSettingsValue(IContextBoundSettingsStore settings);
    /// <summary>
    /// Gets the solution as well as the store, so a subclass can write the value somewhere other
    /// than the bound context.
    /// </summary>
    protected abstract void SetSettingsValue(ISolution solution, IContextBoundSettingsStore settings, bool newValue);

    public bool Update(IDataContext context, CheckedActionPresentation presentation)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      presentation.Checked = GetSettingsValue(settings);

      return true;
    }

    public void Execute(IDataContext context)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var currentSettings = solution.GetComponent<ISettingsStore>();
      var settings = currentSettings.BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      // Reads the current value at execution, so the toggle never depends on a stale checked
      // state.
      var newValue = !GetSettingsValue(settings);
      SetSettingsValue(solution, settings, newValue);
    }
  }
}
