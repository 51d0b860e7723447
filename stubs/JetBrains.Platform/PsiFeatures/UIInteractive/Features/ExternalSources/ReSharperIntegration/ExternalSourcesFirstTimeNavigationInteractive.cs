// Stand-in for the platform's step that asks, on the first navigation to code outside the solution, where to go.
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.ReSharperIntegration
{
  public abstract class ExternalSourcesFirstTimeNavigationInteractive
  {
    protected ExternalSourcesFirstTimeNavigationInteractive([NotNull] IActionManager actionManager, [NotNull] ISettingsStore settingsStore,
      [NotNull] DataContexts dataContexts, [NotNull] IWindowBranding branding) { }

    /// <summary>True when the navigation may go on.</summary>
    public abstract bool Execute();
  }
}
