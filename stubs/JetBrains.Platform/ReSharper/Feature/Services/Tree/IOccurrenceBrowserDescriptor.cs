// Stand-in for the platform's descriptor of a browser of occurrences (the results of a search).
namespace JetBrains.ReSharper.Feature.Services.Tree
{
  public interface IOccurrenceBrowserDescriptor
  {
  }
}
