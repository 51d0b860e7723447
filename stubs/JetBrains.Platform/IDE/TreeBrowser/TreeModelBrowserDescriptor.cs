// Stand-in for the platform's descriptor of a tree browser of a solution.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.IDE.TreeBrowser
{
  public abstract class TreeModelBrowserDescriptor : TreeModelBrowserDescriptorBase
  {
    protected TreeModelBrowserDescriptor([CanBeNull] ISolution solution) : base(solution) { }
  }
}
