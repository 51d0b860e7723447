using JetBrains.Application.Settings;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action(typeof(Strings), "ShowILCodeInCommentsActionText")]
  public class ShowIlCodeInCommentsActionHandler : CheckedActionHandler, IInsertLast<ToolbarActionGroup>
  {
    protected override bool GetSettingsValue(IContextBoundSettingsStore settings)
    {
      // The checked state always comes from the setting, so the button reflects changes made
      // elsewhere.
      return settings.GetValue((DecompilerSettings x) => x.ShowIlCodeInComments);
    }

    protected override void SetSettingsValue(ISolution solution, IContextBoundSettingsStore settings, bool newValue)
    {
      settings.SetValue((DecompilerSettings x) => x.ShowIlCodeInComments, newValue);
    }
  }
}
