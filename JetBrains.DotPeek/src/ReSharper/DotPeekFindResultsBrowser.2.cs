/*
 * Supplies the find-results browser with dotPeek's own panel types through two factory overrides
 * that the base browser calls. The legacy path always builds a DotPeekLegacyFindResultsPanel. The
 * live path builds a DotPeekLiveFindResultsPanel only for a LiveTreeModelBrowserDescriptor. Both
 * receive the lifetime and descriptor passed to the factory plus the base class's environment.
 */
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.IDE.TreeBrowser;
using JetBrains.Lifetimes;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Psi.Files;

namespace JetBrains.DotPeek.ReSharper
{
  // Disable check for IsInwardCallEnabled feature, because DotPeek uses different action manager
  // ReSharper disable once IncorrectParameterType
  [SolutionComponent(InstantiationEx.LegacyDefault)]
  public class DotPeekFindResultsBrowser : FindResultsBrowser
  {
    public DotPeekFindResultsBrowser(
      Lifetime lifetime,
      ILazy<ToolWindowManager> toolWindowManager,
      IPsiFiles psiFiles,
      ISolution solution,
      IUIApplication environment,
      Application.Settings.ISettingsStore store)
      : base(lifetime, toolWindowManager, psiFiles, solution, environment, store)
    {
    }

    protected override FindResultsPanelLegacy CreateFindResultsLegacyPanel(
      Lifetime lt, TreeModelBrowserDescriptorBase descriptorToUse)
    {
      // myEnvironment is a base-class member; the panel's lifetime is the one passed in, not the
      // browser's own.
      return new DotPeekLegacyFindResultsPanel(lt, descriptorToUse, myEnvironment);
    }
    
    protected override FindResultsPanel TryCreateLiveFindResultsPanel(Lifetime lt, IOccurrenceBrowserDescriptor descriptorToUse)
    {
      // Any other descriptor type yields null, so no live panel is created for it.
      return descriptorToUse is LiveTreeModelBrowserDescriptor
        ? new DotPeekLiveFindResultsPanel(lt, descriptorToUse, myEnvironment)
        : null;
    }
  }
}
