// Stand-in for the platform's descriptor of a browser of occurrences whose tree is live.
namespace JetBrains.ReSharper.Feature.Services.Tree
{
  public abstract class LiveTreeModelBrowserDescriptor : IOccurrenceBrowserDescriptor
  {
  }
}
