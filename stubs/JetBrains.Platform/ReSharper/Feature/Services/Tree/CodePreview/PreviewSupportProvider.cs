// Stand-in for the platform's choice of code preview beside the tree views; a product's component says which.
using JetBrains.IDE.TreeBrowser;

namespace JetBrains.ReSharper.Feature.Services.Tree.CodePreview
{
  public abstract class PreviewSupportProvider
  {
    public abstract PreviewSupport PreviewSupport { get; }
  }
}
