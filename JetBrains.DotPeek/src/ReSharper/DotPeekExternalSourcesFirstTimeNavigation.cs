/*
 * Replaces the base class's interactive first-time navigation step for external sources with one
 * that does nothing and always reports success. The constructor only passes its dependencies to
 * the base.
 */
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;

namespace JetBrains.DotPeek.ReSharper
{
  [ShellComponent]
  public class DotPeekExternalSourcesFirstTimeNavigation : ExternalSourcesFirstTimeNavigationInteractive
  {
    public DotPeekExternalSourcesFirstTimeNavigation(INavigateToShortcutProvider navigateToShortcutProvider,
      ISettingsStore settingsStore, DataContexts dataContexts)
      : base(navigateToShortcutProvider, settingsStore, dataContexts)
    {
    }

    /// <summary>
    /// Returning true without calling the base skips whatever the base Execute would do.
    /// </summary>
    public override bool Execute() => true;
  }
}
