// Stand-in for the platform's panel of find results of the older tree browser.
using JetBrains.Annotations;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  public class FindResultsPanelLegacy
  {
    public FindResultsPanelLegacy([NotNull] Lifetime lifetime, [NotNull] TreeModelBrowserDescriptorBase descriptor, [NotNull] IUIApplication environment) { }

    protected virtual void OnFocusedNodeChanged() { }
  }
}
