/*
 * Live find-results panel built by DotPeekFindResultsBrowser with its lifetime, descriptor and
 * environment. It differs from its base only in that opening the focused node in a preview tab
 * does nothing.
 */
using JetBrains.Application.UI.Components;
using JetBrains.IDE.UI.Controls.TreeView;
using JetBrains.Lifetimes;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.ReSharper.Feature.Services.Tree;

namespace JetBrains.DotPeek.ReSharper
{
  public class DotPeekLiveFindResultsPanel : FindResultsPanel
  {
    public DotPeekLiveFindResultsPanel(Lifetime lifetime, IOccurrenceBrowserDescriptor descriptor, IUIApplication environment)
      : base(lifetime, descriptor, environment)
    {
    }

    protected override void OpenFocusedNodeInPreviewTab()
    {
      // We do not support any kind of previewed tab in DotPeek.
    }
  }
}
