/*
 * Overrides the interactive first-time navigation step for external sources so that it does
 * nothing and reports success. The constructor only forwards its dependencies to the base class.
 * Execute returns true immediately.
 */
using JetBrains.Application;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.ReSharperIntegration;

namespace JetBrains.DotPeek.ReSharper
{
  // Disable check for IsInwardCallEnabled feature, because DotPeek uses different action manager
  // ReSharper disable once IncorrectParameterType
  [ShellComponent(InstantiationEx.LegacyDefault)]
  public class DotPeekExternalSourcesFirstTimeNavigation : ExternalSourcesFirstTimeNavigationInteractive
  {
    public DotPeekExternalSourcesFirstTimeNavigation(
      IActionManager actionManager, 
      ISettingsStore settingsStore, 
      DataContexts dataContexts, 
      IWindowBranding branding)
      : base(actionManager, settingsStore, dataContexts, branding)
    {
    }

    /// <summary>
    /// Returns true without calling the base implementation, so none of the base class's
    /// interactive first-time work runs.
    /// </summary>
    public override bool Execute() => true;
  }
}
