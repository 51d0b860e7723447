using JetBrains.Application.Settings;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.UI.ActionsRevised;
using JetBrains.UI.ActionsRevised.Handlers;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Actions
{
  [Action("Show I&L code in comments", Id = 7027), InternalAction]
  public class ShowIlCodeInCommentsActionHandler : CheckedActionHandler
  {
    protected override bool GetSettingsValue(IContextBoundSettingsStore settings)
    {
      return settings.GetValue((DecompilerSettings key) => key.ShowIlCodeInComments);
    }

    /// <summary>
    /// The solution is not used; the value is stored only in the bound settings store.
    /// </summary>
    protected override void SetSettingsValue(ISolution solution, IContextBoundSettingsStore settings,
                                             bool newValue)
    {
      settings.SetValue((DecompilerSettings key) => key.ShowIlCodeInComments, newValue);
    }
  }
}
