// Stand-in for the platform's panel of live find results: the list of the descriptor's results (WPF) that tells when the focused node changes.
using JetBrains.Annotations;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.UI.CrossFramework;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  public class FindResultsPanel
  {
    /// <summary>The browser shows the results of a tree browser's descriptor, so the descriptor is one.</summary>
    public FindResultsPanel([NotNull] Lifetime lifetime, [NotNull] IOccurrenceBrowserDescriptor descriptor, [NotNull] IUIApplication environment)
    {
      Control = FindResultsList.Create((TreeModelBrowserDescriptorBase) descriptor, OnFocusedNodeChanged);
    }

    [NotNull] public EitherControl Control { get; }

    /// <summary>The node selected changed; the stand-in opens no preview of it.</summary>
    protected virtual void OnFocusedNodeChanged() { }
  }
}
