// Stand-in for the platform's panel of find results of the older tree browser: the list of the descriptor's results (WPF).
using JetBrains.Annotations;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.UI.CrossFramework;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  public class FindResultsPanelLegacy
  {
    public FindResultsPanelLegacy([NotNull] Lifetime lifetime, [NotNull] TreeModelBrowserDescriptorBase descriptor, [NotNull] IUIApplication environment)
    {
      Control = FindResultsList.Create(descriptor, OnFocusedNodeChanged);
    }

    [NotNull] public EitherControl Control { get; }

    /// <summary>The node selected changed; the stand-in opens no preview of it.</summary>
    protected virtual void OnFocusedNodeChanged() { }
  }
}
