// Stand-in for the platform's browser of find results: it shows a search's results in the Find Results tool window, one search at a
// time, in the panel that it makes for the results' descriptor (a live one where it makes one for the descriptor, else one of the
// older tree browser) when the window is first shown (where WPF loads).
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
using JetBrains.UI.CrossFramework;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  public abstract class FindResultsBrowser
  {
    [NotNull] protected readonly IUIApplication myEnvironment;
    private readonly ToolWindowManager myToolWindowManager;
    private readonly FindResultsToolWindowDescriptor myToolWindowDescriptor;
    private readonly SequentialLifetimes myShown;

    protected FindResultsBrowser([NotNull] Lifetime lifetime, [NotNull] ToolWindowManager toolWindowManager, [NotNull] IActionManager actionManager,
      [NotNull] IPsiFiles psiFiles, [NotNull] FindResultsToolWindowDescriptor toolWindowDescriptor, [NotNull] IColorThemeManager themeManager,
      [NotNull] ISolution solution, [NotNull] IUIApplication environment, [NotNull] ISettingsStore store)
    {
      myEnvironment = environment;
      myToolWindowManager = toolWindowManager;
      myToolWindowDescriptor = toolWindowDescriptor;
      myShown = new SequentialLifetimes(lifetime);
    }

    /// <summary>Shows the results in the find results browser of their solution.</summary>
    public static void ShowResults([NotNull] TreeModelBrowserDescriptorBase descriptor) => descriptor.Solution.GetComponent<FindResultsBrowser>().Show(descriptor);

    private void Show([NotNull] TreeModelBrowserDescriptorBase descriptor)
    {
      var window = myToolWindowManager.Classes[myToolWindowDescriptor];
      window.RegisterInstance(myShown.Next(), (lifetime, instance) => CreatePanel(lifetime, descriptor));
      window.Show();
    }

    [NotNull]
    private EitherControl CreatePanel([NotNull] Lifetime lifetime, [NotNull] TreeModelBrowserDescriptorBase descriptor)
      => (descriptor is IOccurrenceBrowserDescriptor occurrences ? TryCreateLiveFindResultsPanel(lifetime, occurrences)?.Control : null)
         ?? CreateFindResultsLegacyPanel(lifetime, descriptor).Control;

    [NotNull] protected abstract FindResultsPanelLegacy CreateFindResultsLegacyPanel([NotNull] Lifetime lt, [NotNull] TreeModelBrowserDescriptorBase descriptorToUse);

    /// <summary>Null when the descriptor is of no live kind.</summary>
    [CanBeNull] protected abstract FindResultsPanel TryCreateLiveFindResultsPanel([NotNull] Lifetime lt, [NotNull] IOccurrenceBrowserDescriptor descriptorToUse);
  }
}
