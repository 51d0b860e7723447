// Stand-in for the platform's browser of find results: it makes the panel that shows a search's results in the Find Results tool window.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  public abstract class FindResultsBrowser
  {
    [NotNull] protected readonly IUIApplication myEnvironment;

    protected FindResultsBrowser([NotNull] Lifetime lifetime, [NotNull] ToolWindowManager toolWindowManager, [NotNull] IActionManager actionManager,
      [NotNull] IPsiFiles psiFiles, [NotNull] FindResultsToolWindowDescriptor toolWindowDescriptor, [NotNull] IColorThemeManager themeManager,
      [NotNull] ISolution solution, [NotNull] IUIApplication environment, [NotNull] ISettingsStore store)
    {
      myEnvironment = environment;
    }

    [NotNull] protected abstract FindResultsPanelLegacy CreateFindResultsLegacyPanel([NotNull] Lifetime lt, [NotNull] TreeModelBrowserDescriptorBase descriptorToUse);

    /// <summary>Null when the descriptor is of no live kind.</summary>
    [CanBeNull] protected abstract FindResultsPanel TryCreateLiveFindResultsPanel([NotNull] Lifetime lt, [NotNull] IOccurrenceBrowserDescriptor descriptorToUse);
  }
}
