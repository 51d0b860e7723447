/*
 * Reuses the base PDB navigation provider as a solution component, changing only the title of the
 * PDB access log tool window, which it reads from a localized string resource instead of the base
 * class's value.
 */
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Tooltips;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Pdb;
using JetBrains.ReSharper.ExternalSources.Pdb.Navigation;
using JetBrains.ReSharper.ExternalSources.Pdb.Navigation.Models;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Feature.Services.Navigation;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekNavigateToPdbSolutionProvider : NavigateToPdbSolutionProvider
  {
    /// <summary>
    /// Every dependency, including the lifetime, goes straight to the base class, and no state of
    /// its own is added, so all navigation behavior comes from NavigateToPdbSolutionProvider.
    /// </summary>
    public DotPeekNavigateToPdbSolutionProvider(
      Lifetime lifetime,
      ExternalSourcesPointsProvider externalSourcesPointsProvider,
      NavigationManager navigationManager,
      ISettingsStore settingsStore,
      PdbExternalSourcesProvider pdbExternalSourcesProvider,
      ITooltipManager tooltipManager)
      : base(lifetime, externalSourcesPointsProvider, navigationManager, settingsStore, pdbExternalSourcesProvider, tooltipManager)
    {
    }

    /// <summary>
    /// Returns the localized title used for the PDB access log tool window.
    /// </summary>
    protected override string GetLogToolWindow() => Resources.Strings.PdbAccessLog_Text;
  }
}
