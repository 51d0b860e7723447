using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;

namespace JetBrains.DotPeek.Actions
{
  [Action("Metadata to&ken values", Icon = typeof(DotPeekThemedIcons.ShowIDs))]
  public class ShowMetadataTokenValuesActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      var settingsStore = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      
      var currentValue = settingsStore.GetValue((DecompilerSettings x) => x.ShowMetadataTokenValues);
      // The icon and text offer the opposite state: while tokens are shown, the action reads as
      // hiding them.
      presentation.Image = currentValue ? DotPeekThemedIcons.HideIDs.Id : DotPeekThemedIcons.ShowIDs.Id;
      presentation.Description = currentValue ? "Hide Metadata Token Values" : "Show Metadata Token Values";
      
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var settingsStore = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      
      var currentValue = settingsStore.GetValue((DecompilerSettings x) => x.ShowMetadataTokenValues);
      // The value is read again at execution, so the flip starts from the stored value and not
      // from the one last shown.
      settingsStore.SetValue((DecompilerSettings x) => x.ShowMetadataTokenValues, !currentValue);
    }
  }
}
