using JetBrains.Application.UI.Components;
using JetBrains.IDE.TreeBrowser;
using JetBrains.IDE.UI.Controls.TreeView;
using JetBrains.Lifetimes;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;

namespace JetBrains.DotPeek.ReSharper
{
  /// <summary>
  /// Legacy find-results panel that does not react to selection.
  /// </summary>
  public class DotPeekLegacyFindResultsPanel : FindResultsPanelLegacy
  {
    // ReSharper disable once MemberCanBePrivate.Global
    public DotPeekLegacyFindResultsPanel(
      Lifetime lifetime, 
      TreeModelBrowserDescriptorBase descriptor, 
      IUIApplication environment)
      : base(lifetime, descriptor, environment)
    {
    }

    /// <summary>
    /// Left empty on purpose, so changing the selection never opens a preview.
    /// </summary>
    protected override void OnSelectedNodeChanged()
    {
      // We do not support any kind of previewed tab in DotPeek.
    }
  }
}
