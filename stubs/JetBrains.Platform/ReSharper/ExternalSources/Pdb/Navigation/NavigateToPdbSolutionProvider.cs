// Stand-in for the platform's navigation to sources through PDB files, which reports into the PDB access log's tool window.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Tooltips;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Models;
using JetBrains.ReSharper.Feature.Services.Navigation;

namespace JetBrains.ReSharper.ExternalSources.Pdb.Navigation
{
  public abstract class NavigateToPdbSolutionProvider
  {
    protected NavigateToPdbSolutionProvider([NotNull] Lifetime lifetime, [NotNull] ExternalSourcesPointsProvider externalSourcesPointsProvider,
      [NotNull] NavigationManager navigationManager, [NotNull] ISettingsStore settingsStore, [NotNull] PdbExternalSourcesProvider pdbExternalSourcesProvider,
      [NotNull] ITooltipManager tooltipManager)
    {
    }

    /// <summary>The title of the log's tool window.</summary>
    protected abstract string GetLogToolWindow();
  }
}
