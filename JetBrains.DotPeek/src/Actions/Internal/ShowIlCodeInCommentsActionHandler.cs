using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.resources;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action("Show I&L code in comments")]
  public class ShowIlCodeInCommentsActionHandler : CheckedActionHandler, IInsertLast<ToolbarActionGroup>
  {
    protected override bool GetSettingsValue(IContextBoundSettingsStore settings)
    {
      return settings.GetValue<DecompilerSettings, bool>(x => x.ShowIlCodeInComments);
    }

    protected override void SetSettingsValue(ISolution solution, IContextBoundSettingsStore settings, bool newValue)
    {
      settings.SetValue<DecompilerSettings, bool>(x => x.ShowIlCodeInComments, newValue);
    }
  }
}
