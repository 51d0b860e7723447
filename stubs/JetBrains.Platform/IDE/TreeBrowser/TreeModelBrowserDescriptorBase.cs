// Stand-in for the platform's descriptor of a tree browser's content.
namespace JetBrains.IDE.TreeBrowser
{
  public abstract class TreeModelBrowserDescriptorBase
  {
  }
}
