// Stand-in for the platform's panel of live find results: a tree of occurrences that follows the focused node.
using JetBrains.Annotations;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.Tree;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  public class FindResultsPanel
  {
    public FindResultsPanel([NotNull] Lifetime lifetime, [NotNull] IOccurrenceBrowserDescriptor descriptor, [NotNull] IUIApplication environment) { }

    protected virtual void OnFocusedNodeChanged() { }
  }
}
