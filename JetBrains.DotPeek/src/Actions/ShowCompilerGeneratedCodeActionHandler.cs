using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util.DataStructures;

namespace JetBrains.DotPeek.Actions
{
  [Action("Сompiler-&generated code", Icon = typeof(DotPeekThemedIcons.ShowCompilerCode))]
  public class ShowCompilerGeneratedCodeActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      // With no solution there is no settings store to read, so the action reports itself
      // unavailable.
      if (solution == null) return false;

      var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      var value = settings.GetValue<DecompilerSettings, bool>(x => x.ShowCompilerGeneratedCode);
      // Icon and text describe what a click will do, not the current state: when the setting is
      // true, the action offers Hide.
      presentation.Image = value ? DotPeekThemedIcons.HideCompilerCode.Id : DotPeekThemedIcons.ShowCompilerCode.Id;
      presentation.Description = value ? "Hide Compiler-generated Code" : "Show Compiler-generated Code";
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null) return;

      ISettingsStore store = solution.GetComponent<ISettingsStore>();
      IContextBoundSettingsStore settings = store.BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      // Reads and then writes the opposite value, so false becomes true and true becomes false;
      // the next Update then shows the other icon and text.
      bool oldValue = settings.GetValue<DecompilerSettings, bool>(x => x.ShowCompilerGeneratedCode);
      settings.SetValue<DecompilerSettings, bool>(x => x.ShowCompilerGeneratedCode, !oldValue);
    }
  }
}
