// Stand-in for the platform's descriptor of a tree browser over code elements.
using JetBrains.Annotations;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Features.Shared.TreePsiBrowser
{
  public abstract class TreeModelBrowserDescriptorPsi : TreeModelBrowserDescriptor
  {
    protected TreeModelBrowserDescriptorPsi([NotNull] ISolution solution) : base(solution) { }
  }
}
